/*
 * Gives the install a stable device id: the first call stores a new lowercase hyphenated GUID in
 * the host store, and later calls return the stored value.
 */
namespace Solnonex.Core.Services;

public sealed class Module09
{
    public static readonly Module09 Shared = new();

    private const string DeviceIdKey = "SUPABASE_DEVICE_ID";
    private readonly object gate = new();

    public void BootstrapOnAppLaunch() => CurrentDeviceId();

    public string CurrentDeviceId()
    {
        // Stops two threads in this process from each creating and storing a different id.
        lock (gate)
        {
            var existing = Solnonex.Core.Shared.Text.Trimmed(Solnonex.Core.Platform.Host.Store.GetString(DeviceIdKey));
            if (existing.Length > 0)
                return existing;
            var deviceId = Guid.NewGuid().ToString("D").ToLowerInvariant();
            Solnonex.Core.Platform.Host.Store.SetString(DeviceIdKey, deviceId);
            return deviceId;
        }
    }
}
