using System.IO.Pipes;
using Avalonia;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Threading;
using Solnonex.UI.ViewModels;

namespace Solnonex.App;

/// <summary>
/// One running Solnonex per user. The first process holds a named mutex and listens on a named
/// pipe; a later process finds the mutex taken and knocks on the pipe, and the first process
/// brings its main window to the front.
/// </summary>
internal sealed class SingleInstance : IDisposable
{
    private static readonly string Name = "Solnonex.SingleInstance." + Environment.UserName;
    private static readonly TimeSpan ConnectTimeout = TimeSpan.FromSeconds(2);

    private readonly Mutex mutex;
    private readonly CancellationTokenSource listening = new();

    public SingleInstance()
    {
        mutex = new Mutex(initiallyOwned: true, Name, out var createdNew);
        IsFirst = createdNew;
        if (IsFirst) _ = ListenAsync(listening.Token);
    }

    public bool IsFirst { get; }

    public static void ActivateRunningInstance()
    {
        try
        {
            using var pipe = new NamedPipeClientStream(".", Name, PipeDirection.Out);
            pipe.Connect(ConnectTimeout);
            pipe.WriteByte(1);
        }
        catch (Exception ex) when (ex is IOException or TimeoutException or UnauthorizedAccessException)
        {
            // The first instance is closing or not listening yet; there is nothing to activate.
        }
    }

    public void Dispose()
    {
        listening.Cancel();
        if (IsFirst) mutex.ReleaseMutex();
        mutex.Dispose();
    }

    private static async Task ListenAsync(CancellationToken token)
    {
        while (!token.IsCancellationRequested)
        {
            try
            {
                await using var pipe = new NamedPipeServerStream(
                    Name, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous);
                await pipe.WaitForConnectionAsync(token).ConfigureAwait(false);
                Dispatcher.UIThread.Post(ActivateMainWindow);
            }
            catch (OperationCanceledException)
            {
                return;
            }
            catch (IOException)
            {
                // A knock that broke off halfway; wait for the next one.
            }
        }
    }

    private static void ActivateMainWindow()
    {
        if (Application.Current?.ApplicationLifetime is IClassicDesktopStyleApplicationLifetime { MainWindow: IPublishingWindowHost window })
        {
            window.RestoreAndActivate();
        }
    }
}
