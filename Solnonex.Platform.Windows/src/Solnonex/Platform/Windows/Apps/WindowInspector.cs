using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using global::Windows.Win32;
using global::Windows.Win32.Foundation;
using global::Windows.Win32.System.Threading;
using global::Windows.Win32.UI.WindowsAndMessaging;

namespace Solnonex.Platform.Windows.Apps;

/// <summary>
/// Decides whether a top-level window is a real, switchable application window and resolves
/// which process owns it. Raw, synchronous Win32, no caching and no policy.
/// </summary>
internal static class WindowInspector
{
    /// <summary>
    /// 32768 characters is the longest extended-length path Win32 allows, so the image name is
    /// never truncated.
    /// </summary>
    const int MaxPath = 32768;
    const int MaxClassName = 256;
    /// <summary>
    /// Buffer size for the AppUserModel ID, including its terminator.
    /// </summary>
    const int MaxPackageFamilyAppId = 512;

    /// ApplicationFrameHost is the frame process that hosts every UWP/Store app window
    /// (Settings, Calculator, Mail...), so attribution must look past it to the app it hosts.
    const string ApplicationFrameHost = "applicationframehost.exe";

    /// System windows that are visible, untitled, unowned top-levels but are not user apps:
    /// the taskbar, desktop shell and wallpaper host.
    static readonly HashSet<string> ShellWindowClasses = new(StringComparer.OrdinalIgnoreCase)
    {
        "Shell_TrayWnd", "Shell_SecondaryTrayWnd", "Progman", "WorkerW",
    };

    /// <summary>
    /// A window counts as an app only if it passes every filter below. The cheap visibility check
    /// comes first, so hidden windows never reach the DWM or class-name queries.
    /// </summary>
    public static unsafe bool IsAppWindow(HWND window)
    {
        if (!PInvoke.IsWindowVisible(window))
        {
            return false;
        }

        // Owned windows are dialogs, popups and palettes rather than the switchable app itself.
        if (!PInvoke.GetWindow(window, GET_WINDOW_CMD.GW_OWNER).IsNull)
        {
            return false;
        }

        // TOOLWINDOW surfaces (tooltips, menus, floating toolbars) are never app windows.
        var exStyle = PInvoke.GetWindowLong(window, WINDOW_LONG_PTR_INDEX.GWL_EXSTYLE);
        if ((exStyle & (uint)WINDOW_EX_STYLE.WS_EX_TOOLWINDOW) != 0)
        {
            return false;
        }

        // Windows cloaked by DWM are visible yet invisible to the user: suspended UWP apps and
        // other-workspace windows. Activating one only surfaces a blank frame.
        uint cloaked = 0;
        if (PInvoke.DwmGetWindowAttribute(
                window,
                global::Windows.Win32.Graphics.Dwm.DWMWINDOWATTRIBUTE.DWMWA_CLOAKED,
                &cloaked,
                sizeof(uint)).Succeeded && cloaked != 0)
        {
            return false;
        }

        // These shell classes pass every earlier filter, so only their class name rules them out.
        if (ShellWindowClasses.Contains(ClassName(window)))
        {
            return false;
        }

        // Untitled windows are effectively never real apps, and skipping them also drops transient
        // shell surfaces that otherwise surface as exactly such windows.
        return PInvoke.GetWindowTextLength(window) > 0;
    }

    public static string ClassName(HWND window)
    {
        Span<char> buffer = stackalloc char[MaxClassName];
        var length = PInvoke.GetClassName(window, buffer);
        // A zero length means the call failed, and that yields an empty name, which matches no
        // shell class.
        return length > 0 ? new string(buffer[..length]) : "";
    }

    public static int ProcessId(HWND window)
    {
        // A window that no longer exists leaves the pid at zero.
        PInvoke.GetWindowThreadProcessId(window, out var processId);
        return (int)processId;
    }

    /// <summary>Every top-level window of the desktop, in z-order from the top.</summary>
    public static unsafe List<HWND> TopLevelWindows()
    {
        var windows = new List<HWND>();
        var state = GCHandle.Alloc(windows);
        try
        {
            PInvoke.EnumWindows(&CollectWindow, GCHandle.ToIntPtr(state));
        }
        finally
        {
            state.Free();
        }
        return windows;
    }

    /// <summary>
    /// The process a window belongs to as the user sees it: for a frame hosted by
    /// ApplicationFrameHost, the first child window's process that is not the host, else the
    /// window's own process.
    /// </summary>
    public static unsafe int OwningProcessId(HWND window)
    {
        var processId = ProcessId(window);
        if (!IsApplicationFrameHost(processId))
        {
            return processId;
        }

        var search = new ChildProcessSearch { HostProcessId = processId };
        var state = GCHandle.Alloc(search);
        try
        {
            PInvoke.EnumChildWindows(window, &FindChildProcess, GCHandle.ToIntPtr(state));
        }
        finally
        {
            state.Free();
        }
        // A frame whose app has not attached its window yet stays attributed to the host.
        return search.FoundProcessId ?? processId;
    }

    /// <summary>
    /// Returns null when the process cannot be opened, for example when it has exited or is
    /// protected. The limited-information right is the least access that still allows the
    /// image-name query.
    /// </summary>
    public static string ExecutablePath(int processId)
    {
        var process = PInvoke.OpenProcess(
            PROCESS_ACCESS_RIGHTS.PROCESS_QUERY_LIMITED_INFORMATION, false, (uint)processId);
        if (process.IsNull)
        {
            return null;
        }

        try
        {
            return QueryPath(process);
        }
        finally
        {
            PInvoke.CloseHandle(process);
        }
    }

    /// Win32 desktop applications have no package identity (AppUserModel ID).
    public static unsafe string PackagedAppId(int processId)
    {
        var process = PInvoke.OpenProcess(
            PROCESS_ACCESS_RIGHTS.PROCESS_QUERY_LIMITED_INFORMATION, false, (uint)processId);
        if (process.IsNull)
        {
            return null;
        }

        try
        {
            // On input this is the buffer capacity. On success it becomes the ID length,
            // terminator included.
            uint length = MaxPackageFamilyAppId;
            Span<char> buffer = stackalloc char[(int)length];
            fixed (char* bufferPtr = buffer)
            {
                // A nonzero result means failure, including a process with no package identity. A
                // length of 1 or less is only the terminator, so it also counts as no ID.
                if (PInvoke.GetApplicationUserModelId(process, &length, new PWSTR(bufferPtr)) != 0
                    || length <= 1)
                {
                    return null;
                }
                // Drops the trailing terminator that the returned length counts.
                return new string(buffer[..((int)length - 1)]);
            }
        }
        catch (EntryPointNotFoundException)
        {
            // A Windows without package identities (before 8, or Wine) lacks the function.
            return null;
        }
        finally
        {
            PInvoke.CloseHandle(process);
        }
    }

    /// <summary>
    /// The presentation name of a process window: the executable's file description
    /// (eg. "Google Chrome", "Visual Studio Code") when it carries a sensible one, otherwise
    /// the executable name.
    /// </summary>
    public static string DisplayName(int processId, string path)
    {
        if (path != null)
        {
            try
            {
                // A description ending in ".exe" is just the file name repeated, so it is passed
                // over in favour of the bare executable name.
                var description = FileVersionInfo.GetVersionInfo(path).FileDescription?.Trim();
                if (!string.IsNullOrEmpty(description)
                    && !description.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                {
                    return description;
                }
            }
            catch (Exception)
            {
                // No version resource (eg. scripts): fall through to the executable name.
            }
            return Path.GetFileNameWithoutExtension(path);
        }
        // Without a path, the name falls back to the process name. A process that has already
        // exited gives an empty string instead of throwing.
        try
        {
            using var process = Process.GetProcessById(processId);
            return process.ProcessName;
        }
        catch (Exception)
        {
            return "";
        }
    }

    static unsafe string QueryPath(HANDLE process)
    {
        // On input this is the buffer capacity. On success it is the written length without the
        // terminator, which is why it is used as the string length directly.
        uint length = MaxPath;
        var buffer = new char[MaxPath];
        fixed (char* bufferPtr = buffer)
        {
            if (!PInvoke.QueryFullProcessImageName(
                    process, PROCESS_NAME_FORMAT.PROCESS_NAME_WIN32, new PWSTR(bufferPtr), &length))
            {
                return null;
            }
        }
        return new string(buffer, 0, (int)length);
    }

    static bool IsApplicationFrameHost(int processId)
    {
        var path = ExecutablePath(processId);
        return path != null
            && Path.GetFileName(path).Equals(ApplicationFrameHost, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Called from native enumeration, so no exception may escape. Returning true asks for the next
    /// window.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvStdcall) })]
    static BOOL CollectWindow(HWND window, LPARAM state)
    {
        try
        {
            ((List<HWND>)GCHandle.FromIntPtr(state.Value).Target).Add(window);
        }
        catch (Exception)
        {
            // Enumeration continues regardless.
        }
        return true;
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvStdcall) })]
    static BOOL FindChildProcess(HWND child, LPARAM state)
    {
        try
        {
            var search = (ChildProcessSearch)GCHandle.FromIntPtr(state.Value).Target;
            var processId = ProcessId(child);
            if (processId != search.HostProcessId)
            {
                search.FoundProcessId = processId;
                // Returning false stops the enumeration at the first child window owned by a
                // process other than the host.
                return false;
            }
        }
        catch (Exception)
        {
            // Enumeration continues regardless.
        }
        return true;
    }

    /// <summary>
    /// Holds the search state passed to the callback through a GCHandle; the found pid stays null
    /// when no such child exists.
    /// </summary>
    sealed class ChildProcessSearch
    {
        public int HostProcessId { get; init; }

        public int? FoundProcessId { get; set; }
    }
}
