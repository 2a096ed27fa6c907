/*
 * Registers the Windows implementations of each platform service on the shared Host, and supplies
 * the per-user data folder and an OS version string.
 */
using Solnonex.Core.Platform;
using Solnonex.Platform.Windows.Accessibility;
using Solnonex.Platform.Windows.Apps;
using Solnonex.Platform.Windows.Capture;
using Solnonex.Platform.Windows.Display;
using Solnonex.Platform.Windows.Input;
using Solnonex.Platform.Windows.Shell;

namespace Solnonex.Platform.Windows;

public static class WindowsPlatform
{
    public static void Install()
    {
        // Kept in a local so that one instance serves as Host.Apps and also feeds UiaScrollProbe.
        WindowsAppEnvironment apps = new();
        Host.Display = new WindowsDisplay();
        Host.Capturer = new WindowsScreenCapturer();
        Host.Input = new WindowsInputController();
        Host.Apps = apps;
        Host.Shell = new WindowsShellHost();
        Host.Scroll = new UiaScrollProbe(apps);
        Host.OsVersion = OsVersionText();
    }

    public static string DataDirectory() =>
        Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Solnonex");

    private static string OsVersionText()
    {
        Version version = Environment.OSVersion.Version;
        // Revision is dropped, so version 10.0.19045.0 yields "10.0.19045".
        return version.Major + "." + version.Minor + "." + version.Build;
    }
}
