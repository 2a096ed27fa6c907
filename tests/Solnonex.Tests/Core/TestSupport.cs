using Solnonex.Core.Platform;
using Xunit;

namespace Solnonex.Tests.Core;

/// <summary>A settings file in a fresh temporary folder, deleted afterwards.</summary>
public sealed class TempStore : IDisposable
{
    private readonly string directory = Directory.CreateTempSubdirectory("solnonex-core-").FullName;

    public string Path => System.IO.Path.Combine(directory, "settings.json");

    public KeyValueStore Open() => new(Path);

    public void Dispose() => Directory.Delete(directory, recursive: true);
}

/// <summary>Host.Display is global: every test that reads it joins this collection.</summary>
[CollectionDefinition(Name)]
public sealed class HostDisplayCollection
{
    public const string Name = "Host display";

    /// <summary>A 1920×1080 main display whose origin is not (0, 0).</summary>
    public static void Use() => Host.Display = new FixedDisplay();

    private sealed class FixedDisplay : IDisplayInfo
    {
        public PixelRect MainDisplayBounds => new(100, 50, 1920, 1080);
        public double MainDisplayScale => 1;
    }
}
