namespace Solnonex.Core.SystemState;

/// <summary>Switches that change how a run behaves.</summary>
public static class RuntimeSettings
{
    /// <summary>
    /// When on, Module01 gets the screen from before the last step beside the current one.
    /// </summary>
    public static bool IsBeforeAfterScreenshotsEnabled { get; set; } = true;
}
