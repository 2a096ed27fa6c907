/*
 * Immutable record for one chosen action: its type name, string parameters and rationale.
 */
using Solnonex.Core.Actions;

namespace Solnonex.Core.LLM.Router;

public sealed record DirectAction(
    string ActionType,
    IReadOnlyDictionary<string, string> Parameters,
    string Rationale);
