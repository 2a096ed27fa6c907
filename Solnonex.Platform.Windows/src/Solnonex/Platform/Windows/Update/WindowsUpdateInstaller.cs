using System.Diagnostics;
using System.Net.Http;
using System.Security.Cryptography;
using Solnonex.Core.Services;

namespace Solnonex.Platform.Windows.Update;

/// <summary>
/// Downloads the selected setup package, verifies its SHA-256 hash, then asks Windows to run it.
/// The application exits once the installer has started.
/// </summary>
public sealed class WindowsUpdateInstaller(Action exitApplication, string updateDirectory) : IUpdateInstaller
{
    /// <summary>
    /// Each read of at most 128 KiB is hashed and written before the next one, so the whole package
    /// is never held in memory.
    /// </summary>
    private const int BufferSize = 128 * 1024;
    private static readonly TimeSpan DownloadTimeout = TimeSpan.FromMinutes(15);

    public async Task InstallAsync(RemoteWindowsUpdate update, IProgress<double>? progress)
    {
        Directory.CreateDirectory(updateDirectory);

        // A fresh GUID in the name keeps each download in its own file, and the "Solnonex-Setup-"
        // prefix is what DeleteOldDownloads matches on.
        string installerPath = Path.Combine(updateDirectory, "Solnonex-Setup-" + Guid.NewGuid().ToString("N") + ".exe");

        try
        {
            await DownloadVerifiedAsync(update, installerPath, progress).ConfigureAwait(false);

            ProcessStartInfo start = new(installerPath) { UseShellExecute = true };
            start.ArgumentList.Add("/S");

            using Process process = Process.Start(start) ?? throw new InvalidOperationException("Could not start the installer.");
        }
        catch
        {
            // Any failure, including a checksum mismatch or a failed start, removes the partial or
            // rejected file before the exception is rethrown.
            TryDelete(installerPath);
            throw;
        }

        // This runs only after Process.Start has returned a process, so a failed download or
        // launch leaves the application running.
        exitApplication();
    }

    public static void DeleteOldDownloads(string updateDirectory)
    {
        if (!Directory.Exists(updateDirectory))
        {
            return;
        }

        foreach (string installer in Directory.GetFiles(updateDirectory, "Solnonex-Setup-*.exe"))
        {
            TryDelete(installer);
        }
    }

    private static async Task DownloadVerifiedAsync(RemoteWindowsUpdate update, string path, IProgress<double>? progress)
    {
        using HttpClient client = new() { Timeout = DownloadTimeout };
        using HttpResponseMessage response = await client.GetAsync(update.DownloadUrl, HttpCompletionOption.ResponseHeadersRead)
            .ConfigureAwait(false);
        response.EnsureSuccessStatusCode();

        // ContentLength may be missing or zero. In that case no fractional progress is reported
        // until the final 1.
        long? total = response.Content.Headers.ContentLength;
        using IncrementalHash hash = IncrementalHash.CreateHash(HashAlgorithmName.SHA256);
        byte[] buffer = new byte[BufferSize];
        long received = 0;

        await using Stream source = await response.Content.ReadAsStreamAsync().ConfigureAwait(false);

        // CreateNew rejects a precreated file or link before downloaded bytes ever enter it.
        await using (FileStream target = new(path, FileMode.CreateNew, FileAccess.Write, FileShare.None))
        {
            int read;

            while ((read = await source.ReadAsync(buffer).ConfigureAwait(false)) > 0)
            {
                hash.AppendData(buffer, 0, read);
                await target.WriteAsync(buffer.AsMemory(0, read)).ConfigureAwait(false);
                received += read;

                if (total is > 0)
                {
                    // For example, 65,536 of 262,144 bytes reports 0.25.
                    progress?.Report((double)received / total.Value);
                }
            }
        }

        byte[] actual = hash.GetHashAndReset();
        // The expected hash is compared as hex text without regard to case, so both "AB12…" and
        // "ab12…" match.
        if (!Convert.ToHexString(actual).Equals(update.Sha256, StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidOperationException("The downloaded update does not match its checksum.");
        }

        // This is reported only after a successful match, so 1 also means the file was verified.
        progress?.Report(1);
    }

    private static void TryDelete(string path)
    {
        try
        {
            File.Delete(path);
        }
        catch
        {
            // A locked temporary installer is harmless and will be retried later.
        }
    }
}
