using System.Collections.Concurrent;
using Solnonex.Core.Shared;
using Solnonex.Core.SystemState;

namespace Solnonex.Core.PublishingLogic;

/// <summary>Outcome of a dispatch submit decision.</summary>
public enum SubmitOutcome
{
    /// <summary>No hold in progress — caller should proceed with real dispatch now.</summary>
    DispatchNow,
    /// <summary>A hold was started; dispatch is deferred.</summary>
    Held,
    /// <summary>A hold is already in progress — submission rejected.</summary>
    RejectedAlreadyHolding,
}
