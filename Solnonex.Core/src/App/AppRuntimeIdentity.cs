/*
 * Holds a running app's name, bundle ID and process ID.
 */
namespace Solnonex.Core.App;

public sealed record AppRuntimeIdentity(string AppName, string BundleID, int Pid)
{
    public AppLockTarget LockTarget => new(AppName, BundleID);
}
