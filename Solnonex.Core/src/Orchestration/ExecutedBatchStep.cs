using Solnonex.Core.Actions;

namespace Solnonex.Core.Orchestration;

/// <summary>Record of one executed action and its resulting observation.</summary>
public sealed record ExecutedBatchStep(
    int GlobalStepNumber,
    ActionStep Step,
    Observation Observation,
    ExecutionVerdict Execution);
