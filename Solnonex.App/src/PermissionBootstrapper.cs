using Solnonex.Core.Platform;
using Solnonex.UI.ViewModels;

namespace Solnonex.App;

/// <summary>The consents the app starts with, read from the permission state the host installed.</summary>
internal static class PermissionBootstrapper
{
    public static PublishingPermissionStatus CurrentStatus() =>
        new(Host.Permissions.ScreenCapture, Host.Permissions.Accessibility);
}
