using Solnonex.Core.Actions;

namespace Solnonex.Core.LLM.Router;

/// <summary>
/// A note Module01 relayed on a specific step, with its topic and value.
/// </summary>
public sealed record Module01PersistentNote(int Step, string Topic, string Value);
