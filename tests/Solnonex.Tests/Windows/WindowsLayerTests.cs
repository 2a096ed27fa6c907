using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Solnonex.Core.Services;
using Solnonex.Platform.Windows.Apps;
using Solnonex.Platform.Windows.Overlay;
using Solnonex.Platform.Windows.Update;
using Xunit;

namespace Solnonex.Tests.Windows;

public sealed class WindowsLayerTests
{
    [Theory]
    [InlineData("""[{"Name":"Notepad","AppID":"notepad.exe"},{"Name":"Calculator","AppID":"Microsoft.WindowsCalculator_8wekyb3d8bbwe!App"}]""",
        "Notepad=notepad.exe|Calculator=Microsoft.WindowsCalculator_8wekyb3d8bbwe!App")]
    [InlineData("""{"Name":" Paint ","AppID":" mspaint.exe "}""", "Paint=mspaint.exe")]
    [InlineData("""[1,"x",null,{"Name":"","AppID":"a"},{"Name":"No id"},{"AppID":"no.name"},{"Name":"Ok","AppID":"ok"}]""", "Ok=ok")]
    [InlineData("", "")]
    public void ParseStartAppsKeepsEveryNamedLaunchableEntry(string json, string expected)
    {
        var apps = WindowsAppEnvironment.ParseStartApps(json);

        Assert.Equal(expected, string.Join("|", apps.Select(app => app.Name + "=" + app.Identifier)));
    }

    /// <summary>
    /// Opacity rises from 0.36 by 0.15 per second to 0.78 at 2.8 s, falls back to 0.36 at 5.6 s,
    /// then repeats, so 8.4 s matches 2.8 s.
    /// </summary>
    [Theory]
    [InlineData(0, 0.36)]
    [InlineData(1.4, 0.57)]
    [InlineData(2.8, 0.78)]
    [InlineData(4.2, 0.57)]
    [InlineData(5.6, 0.36)]
    [InlineData(8.4, 0.78)]
    public void VignettePulsesLinearlyUpAndBack(double seconds, double opacity)
    {
        // Six decimal places absorb floating-point error in the linear pulse.
        Assert.Equal(opacity, ExecutionVignetteOverlay.OpacityAt(seconds), 6);
    }

    [Fact]
    public async Task ChecksumMismatchThrowsAndLeavesNoDownload()
    {
        using var folder = new TempFolder();
        var updates = Path.Combine(folder.Path, "Updates");
        var body = RandomNumberGenerator.GetBytes(300 * 1024);
        // The expected hash belongs to other bytes, so verifying the download has to fail.
        var otherHash = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("another build")));
        using var server = new OneShotServer(body);
        var exited = false;
        var installer = new WindowsUpdateInstaller(() => exited = true, updates);

        await Assert.ThrowsAsync<InvalidOperationException>(() => installer.InstallAsync(
            new RemoteWindowsUpdate("2.0", "200", server.Url, otherHash, null), new Progress<double>()));

        // Waiting until the body was served shows the download really ran before the folder is
        // checked.
        await server.Served;
        Assert.Empty(Directory.GetFiles(updates));
        Assert.False(exited);
    }

    [Fact]
    public void DeleteOldDownloadsRemovesOnlyItsOwnInstallers()
    {
        using var folder = new TempFolder();
        // A folder that does not exist is passed over without throwing.
        WindowsUpdateInstaller.DeleteOldDownloads(Path.Combine(folder.Path, "missing"));
        string[] names = ["Solnonex-Setup-0a1b.exe", "Solnonex-Setup-ffee.exe", "Solnonex-Setup-notes.txt", "Other-Setup.exe", "my-Solnonex-Setup-1.exe"];
        foreach (var name in names)
        {
            File.WriteAllText(Path.Combine(folder.Path, name), name);
        }

        WindowsUpdateInstaller.DeleteOldDownloads(folder.Path);

        // Only names that start with Solnonex-Setup- and end in .exe are deleted; a prefix in the
        // middle of a name or another extension is kept.
        Assert.Equal(
            ["Other-Setup.exe", "Solnonex-Setup-notes.txt", "my-Solnonex-Setup-1.exe"],
            Directory.GetFiles(folder.Path).Select(Path.GetFileName).Order(StringComparer.Ordinal));
    }

    private sealed class TempFolder : IDisposable
    {
        public string Path { get; } = Directory.CreateTempSubdirectory("solnonex-windows-").FullName;

        public void Dispose() => Directory.Delete(Path, recursive: true);
    }

    /// <summary>Answers one HTTP GET on a loopback port with the body and its Content-Length.</summary>
    private sealed class OneShotServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system pick a free loopback port; the chosen one ends up in Url.
        /// </summary>
        private readonly TcpListener listener = new(IPAddress.Loopback, 0);

        public OneShotServer(byte[] body)
        {
            listener.Start();
            Url = $"http://{listener.LocalEndpoint}/Solnonex-Setup.exe";
            Served = ServeAsync(body);
        }

        public string Url { get; }

        public Task Served { get; }

        private async Task ServeAsync(byte[] body)
        {
            using var client = await listener.AcceptTcpClientAsync();
            var stream = client.GetStream();
            using var reader = new StreamReader(stream, Encoding.ASCII, leaveOpen: true);
            // The request headers are read up to the blank line before any response is written.
            while (!string.IsNullOrEmpty(await reader.ReadLineAsync()))
            {
            }
            await stream.WriteAsync(Encoding.ASCII.GetBytes(
                $"HTTP/1.1 200 OK\r\nContent-Type: application/octet-stream\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n"));
            await stream.WriteAsync(body);
        }

        public void Dispose() => listener.Stop();
    }
}
