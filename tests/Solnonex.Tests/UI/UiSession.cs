using Avalonia;
using Avalonia.Headless;
using Solnonex.UI;

namespace Solnonex.Tests.UI;

/// <summary>Avalonia starts once per process: every UI test runs on this one headless app.</summary>
public static class UiSession
{
    private static readonly Lazy<HeadlessUnitTestSession> Session = new(() => HeadlessUnitTestSession.StartNew(typeof(UiSession)));

    public static AppBuilder BuildAvaloniaApp() =>
        SolnonexApplication.Configure(AppBuilder.Configure<SolnonexApplication>().UseHeadless(new AvaloniaHeadlessPlatformOptions()));

    public static Task Run(Func<Task> test) => Session.Value.Dispatch(async () =>
    {
        await test();
        return true;
    }, CancellationToken.None);
}
