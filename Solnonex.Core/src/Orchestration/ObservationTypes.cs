using Solnonex.Core.App;
using Solnonex.Core.Screenshots;

namespace Solnonex.Core.Orchestration;

/// <summary>What the executor reports about one action: whether it ran, and why not.</summary>
public sealed record ActionReceipt(ActionReceiptOutcome Outcome, string? Reason = null);

/// <summary>What was seen after one action; the receipt is the proof it ran.</summary>
public sealed record Observation(ActionReceipt? ActionReceipt, AppLockTarget? FrontmostApp = null);

/// <summary>Whether an action counts as executed, with a one-line reason.</summary>
public sealed record ExecutionVerdict(bool Executed, string Reason);

/// <summary>The state a batch hands to the next Module01 call: the latest screen and frontmost app.</summary>
public sealed record ObservationCapture(Module01ScreenshotFrame? Screen, AppLockTarget? FrontmostApp);

/// <summary>The app a run is locked to; a null target means no lock.</summary>
public sealed record AppExecutionLockState(AppLockTarget? LockedTarget)
{
    public static readonly AppExecutionLockState Unlocked = new((AppLockTarget?)null);
}

/// <summary>The app the last action targeted; null when none.</summary>
public sealed record ActiveTargetState(AppLockTarget? Target)
{
    public static readonly ActiveTargetState None = new((AppLockTarget?)null);
}
