/*
 * Outcome recorded for one action attempt.
 */
using Solnonex.Core.Actions;

namespace Solnonex.Core.Orchestration;

public enum ActionReceiptOutcome
{
    Performed,
    Blocked,
    NotExecuted,
    Failed,
}
