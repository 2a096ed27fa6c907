/*
 * Run phases; numeric values follow declaration order, so Idle is zero.
 */
namespace Solnonex.Core.SystemState;

/// <summary>High-level run phases.</summary>
public enum RunPhase
{
    Idle,
    InitialLook,
    Planning,
    AskingEyes,
    WaitingForUser,
    WaitingForPermission,
    Executing,
    Verifying,
    MemoryWriting,
    Done,
    Error
}
