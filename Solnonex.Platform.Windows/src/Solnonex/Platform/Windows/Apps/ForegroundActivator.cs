using global::Windows.Win32;
using global::Windows.Win32.Foundation;
using global::Windows.Win32.UI.WindowsAndMessaging;

namespace Solnonex.Platform.Windows.Apps;

/// <summary>
/// Brings a window to the foreground. Windows lets only the foreground thread hand the foreground
/// on, so when a plain request is refused the calling thread briefly joins the input state of the
/// current foreground thread and asks again.
/// </summary>
public static class ForegroundActivator
{
    /// <summary>Takes a raw window handle, as the UI layer holds it.</summary>
    public static bool Activate(nint window) => Activate((HWND)window);

    internal static bool Activate(HWND window)
    {
        if (window.IsNull)
        {
            return false;
        }

        // A minimized window is restored first; SetForegroundWindow alone leaves it on the taskbar.
        if (PInvoke.IsIconic(window))
        {
            PInvoke.ShowWindow(window, SHOW_WINDOW_CMD.SW_RESTORE);
        }

        if (PInvoke.SetForegroundWindow(window) && PInvoke.GetForegroundWindow() == window)
        {
            return true;
        }

        var foreground = PInvoke.GetForegroundWindow();
        var foregroundThread = foreground.IsNull ? 0 : PInvoke.GetWindowThreadProcessId(foreground);
        var currentThread = PInvoke.GetCurrentThreadId();
        var attached = foregroundThread != 0 && foregroundThread != currentThread
            && PInvoke.AttachThreadInput(currentThread, foregroundThread, true);
        try
        {
            PInvoke.BringWindowToTop(window);
            PInvoke.SetForegroundWindow(window);
        }
        finally
        {
            // The input states are joined only for the request; leaving them joined would share
            // focus and key state between the two threads.
            if (attached)
            {
                PInvoke.AttachThreadInput(currentThread, foregroundThread, false);
            }
        }
        return PInvoke.GetForegroundWindow() == window;
    }
}
