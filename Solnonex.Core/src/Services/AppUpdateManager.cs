namespace Solnonex.Core.Services;

using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using CommunityToolkit.Mvvm.ComponentModel;
using Solnonex.Core.LLM.Shared;
using Solnonex.Core.Platform;
using Solnonex.Core.Shared;
using Solnonex.Core.SystemState;

/// <summary>A Windows update whose manifest signature has been verified.</summary>
public sealed record RemoteWindowsUpdate(
    string Version,
    string Build,
    string DownloadUrl,
    string Sha256,
    string? ReleaseNotes
)
{
    /// <summary>The exact UTF-8 text the release key signs: version, build, hash and URL, each on its own newline-terminated line.</summary>
    public static string SignedText(string version, string build, string sha256, string url) => $"{version}\n{build}\n{sha256}\n{url}\n";

    /// <summary>
    /// Parse the manifest envelope and accept it only when the signature verifies against the pinned release
    /// key and the URL is https. Anything third-party-controllable (a DNS hijack, a compromised CDN) fails here.
    /// </summary>
    public static RemoteWindowsUpdate? ParseVerified(string manifestText, string publicKeyBase64)
    {
        // A null result means the text was not a JSON object; every rejection path returns null
        // rather than throwing, so the caller treats all invalid manifests alike.
        var manifest = JsonHelpers.ParseObject(manifestText);
        if (manifest is null)
        {
            return null;
        }

        var version = manifest.GetString("version").Trimmed();
        // Build goes through ScalarString so a numeric JSON build such as 512 is read the same as
        // the string "512"; it must match the signed text character for character.
        var build = JsonHelpers.ScalarString(manifest["build"]).Trimmed();
        var url = manifest.GetString("url").Trimmed();
        var sha256 = manifest.GetString("sha256").Trimmed();
        var signature = manifest.GetString("signature").Trimmed();
        // All five fields are required because four of them make up the signed text and the fifth
        // is the signature itself.
        if (version.Length is 0 || build.Length is 0 || url.Length is 0 || sha256.Length is 0 || signature.Length is 0)
        {
            return null;
        }

        // Checked before verification so a correctly signed manifest that points at a plain-http
        // URL is still refused.
        if (!url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }

        try
        {
            using var ecdsa = ECDsa.Create();
            ecdsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKeyBase64), out _);
            // Verification runs over the trimmed values, so the signer must trim too; a trailing
            // space in the manifest changes nothing, but any other byte difference fails.
            var signedBytes = Encoding.UTF8.GetBytes(SignedText(version, build, sha256, url));
            // The signature is expected in DER form, not the fixed-width r||s form; a raw 64-byte
            // signature will not verify.
            if (!ecdsa.VerifyData(signedBytes, Convert.FromBase64String(signature), HashAlgorithmName.SHA256, DSASignatureFormat.Rfc3279DerSequence))
            {
                return null;
            }
        }
        catch (Exception ex) when (ex is CryptographicException or FormatException)
        {
            return null;
        }

        // Notes stay outside the signed text, so they can change without re-signing, and a blank
        // value is stored as null.
        var notes = manifest.GetString("notes").Trimmed();
        return new RemoteWindowsUpdate(version, build, url, sha256, notes.Length == 0 ? null : notes);
    }
}

/// <summary>Update-availability state machine.</summary>
public abstract record UpdateState
{
    public sealed record Idle : UpdateState;
    public sealed record Checking : UpdateState;
    public sealed record Available(string VersionLabel, string? Notes, RemoteWindowsUpdate Update) : UpdateState;
    public sealed record Current : UpdateState;
    public sealed record Failed : UpdateState;
}

/// <summary>
/// Checks the Solnonex download endpoint, keeps the update banner state, and kicks off an update
/// download from the platform UI.
/// </summary>
public sealed class AppUpdateManager : ObservableObject
{
    private const string DismissedVersionKey = "APP_UPDATE_DISMISSED_VERSION";

    /// <summary>Shared singleton.</summary>
    public static AppUpdateManager Shared { get; } = new();

    /// <summary>
    /// The pinned ECDSA P-256 public key that verifies update manifests.
    /// </summary>
    public const string UpdatePublicKey = "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEO+U9nv6ujj2Nth3ipkJFAbDhFL/pe5710T9T2JrsGsKRWJymWGAekJPLQIly+Nt1pJCimPVeMs5a6P6hvAAYOQ==";

    private static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(15);

    private bool hasCheckedThisLaunch;

    public string ManifestUrl { get; set; } = ProductionPrivacy.WindowsManifestUrl;
    public string PublicKey { get; set; } = UpdatePublicKey;

    /// <summary>Platform installer that downloads and installs an update.</summary>
    public IUpdateInstaller? Installer { get; set; }

    /// <summary>Platform dialog callback.</summary>
    public Func<string, string, Task>? ShowAlert { get; set; }

    /// <summary>Platform progress-overlay callback.</summary>
    public Func<Func<IProgress<double>?, Task>, Task>? RunWithProgress { get; set; }

    private UpdateState state = new UpdateState.Idle();
    public UpdateState State
    {
        get => this.state;
        private set
        {
            // The derived banner properties only change when State changes, so they are raised
            // only after SetProperty reports a real change.
            if (this.SetProperty(ref this.state, value))
            {
                OnPropertyChanged(nameof(IsUpdateAvailable));
                OnPropertyChanged(nameof(ShouldShowBanner));
                OnPropertyChanged(nameof(BannerTitle));
                OnPropertyChanged(nameof(BannerNotes));
            }
        }
    }

    public bool IsUpdateAvailable => this.State is UpdateState.Available;

    private string? DismissedVersionLabel
    {
        get => Host.Store.GetString(DismissedVersionKey);
        set => Host.Store.SetString(DismissedVersionKey, value);
    }

    /// <summary>
    /// Dismissal is per version label: dismissing "2.1 (40)" still lets a later "2.1 (41)" show the
    /// banner.
    /// </summary>
    public bool ShouldShowBanner => this.State is UpdateState.Available available && this.DismissedVersionLabel != available.VersionLabel;
    public string BannerTitle => this.State is UpdateState.Available available ? $"Solnonex update ready: {available.VersionLabel}" : string.Empty;
    public string? BannerNotes => this.State is UpdateState.Available { Notes: { } notes } && !notes.IsBlank() ? notes.Trimmed() : null;
    public string UpdateActionTitle => "Install Update";

    public async Task CheckForUpdatesOnLaunchIfNeededAsync()
    {
        if (this.hasCheckedThisLaunch)
        {
            return;
        }

        this.hasCheckedThisLaunch = true;
        // Clearing the dismissal on the first check of each launch makes a dismissed banner come
        // back on the next start.
        this.DismissedVersionLabel = null;
        await this.CheckForUpdatesAsync(showCurrentAlert: false);
    }

    public async Task CheckForUpdatesAsync(bool showCurrentAlert)
    {
        // Checking replaces any Available state, so the banner disappears while a check is
        // running.
        this.State = new UpdateState.Checking();

        try
        {
            var manifest = await this.FetchManifestAsync();
            if (IsRemoteVersionNewer(
                    manifest.Version,
                    manifest.Build,
                    ProductionPrivacy.MarketingVersion(),
                    ProductionPrivacy.BuildNumber()))
            {
                this.State = new UpdateState.Available(
                    VersionLabel: VersionLabel(manifest),
                    Notes: manifest.ReleaseNotes,
                    Update: manifest);
            }
            else
            {
                this.State = new UpdateState.Current();

                if (showCurrentAlert)
                {
                    await this.AlertAsync("Solnonex is up to date", "You already have the latest version installed.");
                }
            }
        }
        catch (Exception)
        {
            this.State = new UpdateState.Failed();

            if (showCurrentAlert)
            {
                await this.AlertAsync("Update check failed", "Solnonex could not check for updates right now.");
            }
        }
    }

    public async Task OpenUpdateDownloadAsync()
    {
        if (this.State is UpdateState.Available { Update: { } update } &&
            this.Installer is { } installer)
        {
            if (this.RunWithProgress is { } runInOverlay)
            {
                try
                {
                    // Show the platform progress overlay while the installer runs. A failure surfaces as a
                    // dialog instead of a silent no-op.
                    await runInOverlay(progress => installer.InstallAsync(update, progress));
                    // Returning here skips the fallback alert; reaching the alert means there was
                    // no update, no installer, no overlay, or the install threw.
                    return;
                }
                catch (Exception)
                {
                    // Fall through to the alert.
                }
            }
        }

        await this.AlertAsync("Update unavailable", "Solnonex could not start the built-in updater.");
    }

    public void DismissBanner()
    {
        if (this.State is UpdateState.Available available)
        {
            this.DismissedVersionLabel = available.VersionLabel;
            OnPropertyChanged(nameof(ShouldShowBanner));
        }
    }

    public void ResetForTests()
    {
        this.State = new UpdateState.Idle();
        this.hasCheckedThisLaunch = false;
        this.ManifestUrl = ProductionPrivacy.WindowsManifestUrl;
        this.PublicKey = UpdatePublicKey;
        this.Installer = null;
    }

    private async Task<RemoteWindowsUpdate> FetchManifestAsync()
    {
        // The 15-second limit covers the whole request, so a stalled endpoint ends in Failed and
        // never hangs the check.
        using var timeout = new CancellationTokenSource(RequestTimeout);

        // Only accepted when the signature verifies against the pinned key, so a DNS-hijacked or
        // compromised source cannot make this client install an arbitrary URL.
        var text = await ProductionPrivacy.NonCachingSupabaseSession.GetStringAsync(this.ManifestUrl, timeout.Token);

        return RemoteWindowsUpdate.ParseVerified(text, this.PublicKey)
            ?? throw new InvalidOperationException("The update manifest is not valid.");
    }

    private Task AlertAsync(string title, string message) => this.ShowAlert?.Invoke(title, message) ?? Task.CompletedTask;

    public static string VersionLabel(RemoteWindowsUpdate update)
    {
        var version = update.Version.Trimmed();
        var build = update.Build.Trimmed();
        // When version and build are identical or the version is empty, the label shows the build
        // once, for example "40" rather than "40 (40)".
        return version.Length is 0 || version == build
            ? build
            : $"{version} ({build})";
    }

    public static bool IsRemoteVersionNewer(string remoteVersion, string remoteBuild, string localVersion, string localBuild)
    {
        // Versions are compared first and builds only break ties: remote "1.2"/build 5 beats local
        // "1.1"/build 900.
        var comparison = CompareVersionComponents(remoteVersion.Trimmed(), localVersion.Trimmed());
        if (comparison != 0)
        {
            return comparison > 0;
        }

        // A non-numeric build parses as 0, so it never counts as newer than a numeric local build.
        return ToInt(remoteBuild.Trimmed()) > ToInt(localBuild.Trimmed());
    }

    /// <summary>Compares dotted-decimal versions numerically ("1.10" > "1.9"), padding the shorter with zeros.</summary>
    private static int CompareVersionComponents(string lhs, string rhs)
    {
        // Empty segments are dropped and non-numeric segments count as 0, so "1..2" compares like
        // "1.2", and "1.0" equals "1".
        var lhsComponents = lhs.Split('.', StringSplitOptions.RemoveEmptyEntries).Select(ToInt).ToArray();
        var rhsComponents = rhs.Split('.', StringSplitOptions.RemoveEmptyEntries).Select(ToInt).ToArray();
        for (var index = 0; index < Math.Max(lhsComponents.Length, rhsComponents.Length); index++)
        {
            var left = index < lhsComponents.Length ? lhsComponents[index] : 0;
            var right = index < rhsComponents.Length ? rhsComponents[index] : 0;
            if (left != right)
            {
                return left.CompareTo(right);
            }
        }

        return 0;
    }

    /// <summary>
    /// Values outside the int range also become 0 instead of throwing.
    /// </summary>
    private static int ToInt(string value) => int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var parsed) ? parsed : 0;
}
