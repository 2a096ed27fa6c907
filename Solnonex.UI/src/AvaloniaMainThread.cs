/*
 * Adapts Avalonia's UI-thread dispatcher to the IMainThread interface, so callers can queue
 * actions or run async work on the UI thread.
 */
using System;
using System.Threading.Tasks;
using Avalonia.Threading;
using Solnonex.Core.Platform;

namespace Solnonex.UI;

public sealed class AvaloniaMainThread : IMainThread
{
    public void Post(Action action) => Dispatcher.UIThread.Post(action);

    /// <summary>
    /// Runs the action inline when already on the UI thread; otherwise it is dispatched and the
    /// returned task tracks that work.
    /// </summary>
    public Task RunAsync(Func<Task> action)
        => Dispatcher.UIThread.CheckAccess()
            ? action()
            : Dispatcher.UIThread.InvokeAsync(action);
}
