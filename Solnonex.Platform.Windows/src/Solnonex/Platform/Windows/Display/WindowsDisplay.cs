using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Solnonex.Core.Platform;
using global::Windows.Win32;
using global::Windows.Win32.Foundation;
using global::Windows.Win32.Graphics.Gdi;
using global::Windows.Win32.UI.HiDpi;
using global::Windows.Win32.UI.WindowsAndMessaging;

namespace Solnonex.Platform.Windows.Display;

/// <summary>One attached monitor: its bounds in virtual-screen pixels and its scale factor.</summary>
public readonly record struct WindowsMonitor(PixelRect Bounds, double Scale);

/// <summary>
/// Display geometry in physical pixels, as seen by the per-monitor DPI aware process. The scale is
/// the monitor's effective DPI over 96, so 144 DPI gives 1.5.
/// </summary>
public sealed class WindowsDisplay : IDisplayInfo
{
    private const double BaseDpi = 96;

    public PixelRect MainDisplayBounds => MonitorBounds(PrimaryMonitor()) ?? new PixelRect(
        0, 0,
        PInvoke.GetSystemMetrics(SYSTEM_METRICS_INDEX.SM_CXSCREEN),
        PInvoke.GetSystemMetrics(SYSTEM_METRICS_INDEX.SM_CYSCREEN));

    public double MainDisplayScale => Scale(PrimaryMonitor());

    /// <summary>The primary monitor's area outside the taskbar and docked bars.</summary>
    public static unsafe PixelRect PrimaryWorkArea()
    {
        RECT area;
        if (PInvoke.SystemParametersInfo(SYSTEM_PARAMETERS_INFO_ACTION.SPI_GETWORKAREA, 0, &area, 0))
        {
            return new PixelRect(area.left, area.top, area.right - area.left, area.bottom - area.top);
        }

        // Without a work area the whole primary display is used.
        return new WindowsDisplay().MainDisplayBounds;
    }

    /// <summary>Every attached monitor, in the order the system enumerates them.</summary>
    public static unsafe IReadOnlyList<WindowsMonitor> AllMonitors()
    {
        List<HMONITOR> handles = new();
        GCHandle state = GCHandle.Alloc(handles);
        try
        {
            PInvoke.EnumDisplayMonitors(default, null, &CollectMonitor, GCHandle.ToIntPtr(state));
        }
        finally
        {
            state.Free();
        }

        List<WindowsMonitor> monitors = new();
        foreach (var handle in handles)
        {
            if (MonitorBounds(handle) is { } bounds)
            {
                monitors.Add(new WindowsMonitor(bounds, Scale(handle)));
            }
        }
        return monitors;
    }

    /// <summary>The primary monitor is the one that holds the virtual-screen origin.</summary>
    private static HMONITOR PrimaryMonitor() =>
        PInvoke.MonitorFromPoint(new System.Drawing.Point(0, 0), MONITOR_FROM_FLAGS.MONITOR_DEFAULTTOPRIMARY);

    private static PixelRect? MonitorBounds(HMONITOR monitor)
    {
        MONITORINFO info = new() { cbSize = (uint)Marshal.SizeOf<MONITORINFO>() };
        if (monitor.IsNull || !PInvoke.GetMonitorInfo(monitor, ref info))
        {
            return null;
        }

        RECT rect = info.rcMonitor;
        return new PixelRect(rect.left, rect.top, rect.right - rect.left, rect.bottom - rect.top);
    }

    private static double Scale(HMONITOR monitor)
    {
        try
        {
            if (!monitor.IsNull
                && PInvoke.GetDpiForMonitor(monitor, MONITOR_DPI_TYPE.MDT_EFFECTIVE_DPI, out uint dpiX, out _).Succeeded
                && dpiX > 0)
            {
                return dpiX / BaseDpi;
            }
        }
        catch (Exception exception) when (exception is DllNotFoundException or EntryPointNotFoundException)
        {
            // The scaling API set is missing before Windows 8.1; the screen DC's DPI is used instead.
        }

        var screen = PInvoke.GetDC(HWND.Null);
        try
        {
            var dpi = PInvoke.GetDeviceCaps(screen, GET_DEVICE_CAPS_INDEX.LOGPIXELSX);
            return dpi > 0 ? dpi / BaseDpi : 1;
        }
        finally
        {
            PInvoke.ReleaseDC(HWND.Null, screen);
        }
    }

    /// <summary>Called from native enumeration, so no exception may escape. Returning true asks for the next monitor.</summary>
    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvStdcall) })]
    private static unsafe BOOL CollectMonitor(HMONITOR monitor, HDC dc, RECT* clip, LPARAM state)
    {
        try
        {
            ((List<HMONITOR>)GCHandle.FromIntPtr(state.Value).Target!).Add(monitor);
        }
        catch (Exception)
        {
            // Enumeration continues regardless.
        }
        return true;
    }
}
