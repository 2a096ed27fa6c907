/*
 * One planned step: action type, target, string parameters and an id.
 */
using System;
using System.Collections.Generic;

namespace Solnonex.Core.Actions;

/// <summary>Structured description of a single instruction to perform.</summary>
public sealed class ActionStep(
    string actionType,
    string target,
    IReadOnlyDictionary<string, string>? parameters = null,
    Guid? id = null)
{
    /// <summary>
    /// Without an explicit id, each step gets a fresh random Guid.
    /// </summary>
    public Guid Id { get; } = id ?? Guid.NewGuid();
    public string ActionType { get; } = actionType;
    public string Target { get; } = target;
    public IReadOnlyDictionary<string, string> Parameters { get; } = parameters ?? new Dictionary<string, string>();

    /// <summary>
    /// Returns null when the key is absent.
    /// </summary>
    public string? Get(string key) => Parameters.TryGetValue(key, out var value) ? value : null;
}
