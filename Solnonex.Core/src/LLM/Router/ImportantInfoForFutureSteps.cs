/*
 * Optional topic and value noted for later steps; either may be null.
 */
using Solnonex.Core.Actions;

namespace Solnonex.Core.LLM.Router;

public sealed record ImportantInfoForFutureSteps(string? Topic, string? Value);
