namespace Solnonex.Core.Platform;

/// <summary>
/// The services the host platform provides, set once at start-up (Program, WindowsPlatform.Install)
/// before anything reads them.
/// </summary>
public static class Host
{
    public static KeyValueStore Store { get; set; } = null!;
    public static IPermissionState Permissions { get; set; } = null!;
    public static IMainThread Main { get; set; } = null!;
    public static IAppEnvironment Apps { get; set; } = null!;
    public static IDisplayInfo Display { get; set; } = null!;
    public static IScreenCapturer Capturer { get; set; } = null!;
    public static IInputController Input { get; set; } = null!;
    public static IShellHost Shell { get; set; } = null!;
    public static IScrollProbe Scroll { get; set; } = null!;

    /// <summary>The OS version text sent with backend requests.</summary>
    public static string OsVersion { get; set; } = Environment.OSVersion.VersionString;
}
