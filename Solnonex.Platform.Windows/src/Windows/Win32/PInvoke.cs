/*
 * Declares the Win32 functions and constants that the platform layer calls, and wraps many of them
 * in easier overloads. They cover registry keys, monitors and DPI, GDI device contexts and DIB
 * sections, window lookup, creation and placement, cursors, icons and input, timers, COM start-up
 * and process queries. Calls pass outward in layers: a Span, string, ref/out or SafeHandle
 * overload pins or borrows its arguments and hands raw pointers and handles to a pointer overload,
 * which calls the matching import. Pointer overloads for functions that report failure through the
 * thread's last error clear that error first and copy it into the runtime's stored P/Invoke error
 * afterwards, so Marshal.GetLastPInvokeError reflects that one call. SafeHandle arguments hold an
 * extra reference for the length of the native call. Each returned SafeHandle wrapper is marked as
 * owning or not owning its handle, according to whether the caller must free it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Microsoft.Win32.SafeHandles;

namespace Windows.Win32
{
    /// <summary>
    /// Holds only static members. The one piece of shared state the wrappers touch is the calling
    /// thread's last-error value, which is per thread. Code that reads Marshal.GetLastPInvokeError
    /// must therefore run on the same thread as the wrapper and before any other P/Invoke call.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal static class PInvoke
    {
        #region Imports
        /// <include file='PInvoke.XML' path='entry/members[@name="RegCloseKey"]/*' />
        [DllImport("ADVAPI32.dll", EntryPoint = "RegCloseKey", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Foundation.WIN32_ERROR RegCloseKey(global::Windows.Win32.System.Registry.HKEY hKey);

        /// <summary>
        /// Bound through an API-set name rather than a concrete DLL, and the loader maps that name
        /// to the implementing library. DllImport binds on first call, so on a system older than
        /// the marked Windows 8.1 the failure shows up at that first call, not at startup. The
        /// result is an HRESULT, so no last-error wrapper exists; the out-parameter overload
        /// further down pins the two uint results.
        /// </summary>
        [DllImport("api-ms-win-shcore-scaling-l1-1-1.dll", EntryPoint = "GetDpiForMonitor", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows8.1")]
        internal static extern unsafe global::Windows.Win32.Foundation.HRESULT GetDpiForMonitor(global::Windows.Win32.Graphics.Gdi.HMONITOR hmonitor, global::Windows.Win32.UI.HiDpi.MONITOR_DPI_TYPE dpiType, uint* dpiX, uint* dpiY);

        /// <include file='PInvoke.XML' path='entry/members[@name="CreateCompatibleDC"]/*' />
        [DllImport("GDI32.dll", EntryPoint = "CreateCompatibleDC", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Graphics.Gdi.HDC CreateCompatibleDC([Optional] global::Windows.Win32.Graphics.Gdi.HDC hdc);

        /// <include file='PInvoke.XML' path='entry/members[@name="DeleteDC"]/*' />
        [DllImport("GDI32.dll", EntryPoint = "DeleteDC", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Foundation.BOOL DeleteDC(global::Windows.Win32.Graphics.Gdi.HDC hdc);

        /// <include file='PInvoke.XML' path='entry/members[@name="DeleteObject"]/*' />
        [DllImport("GDI32.dll", EntryPoint = "DeleteObject", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Foundation.BOOL DeleteObject(global::Windows.Win32.Graphics.Gdi.HGDIOBJ ho);

        /// <summary>
        /// Selects h into the device context and returns the object of the same kind that was
        /// selected before. GDI will not delete an object while it is selected into a device
        /// context, so that returned object is what a caller selects back before calling
        /// DeleteObject or DeleteDC. The SafeHandle overload below calls this import directly.
        /// </summary>
        [DllImport("GDI32.dll", EntryPoint = "SelectObject", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Graphics.Gdi.HGDIOBJ SelectObject(global::Windows.Win32.Graphics.Gdi.HDC hdc, global::Windows.Win32.Graphics.Gdi.HGDIOBJ h);

        /// <include file='PInvoke.XML' path='entry/members[@name="GetCurrentThreadId"]/*' />
        [DllImport("KERNEL32.dll", EntryPoint = "GetCurrentThreadId", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.1.2600")]
        internal static extern uint GetCurrentThreadId();

        /// <summary>
        /// Returns its WIN32_ERROR directly instead of through the thread's last error, so callers
        /// test the return value and no capture wrapper is needed. applicationUserModelIdLength
        /// counts characters: the buffer capacity going in, and the length used or needed coming
        /// out.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint = "GetApplicationUserModelId", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.WIN32_ERROR GetApplicationUserModelId(global::Windows.Win32.Foundation.HANDLE hProcess, uint* applicationUserModelIdLength, [Optional] global::Windows.Win32.Foundation.PWSTR applicationUserModelId);

        /// <summary>
        /// Raw form used by the generic overload below: rclsid and riid point at GUIDs, and on
        /// success ppv receives an interface pointer holding one reference that the caller must
        /// release. An HRESULT comes back, so there is no last-error capture.
        /// </summary>
        [DllImport("OLE32.dll", EntryPoint = "CoCreateInstance", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern unsafe global::Windows.Win32.Foundation.HRESULT CoCreateInstance(global::System.Guid* rclsid, [Optional] global::Windows.Win32.System.Com.IUnknown* pUnkOuter, global::Windows.Win32.System.Com.CLSCTX dwClsContext, global::System.Guid* riid, void** ppv);

        /// <include file='PInvoke.XML' path='entry/members[@name="CoUninitialize"]/*' />
        [DllImport("OLE32.dll", EntryPoint = "CoUninitialize", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern void CoUninitialize();

        /// <include file='PInvoke.XML' path='entry/members[@name="SysFreeString"]/*' />
        [DllImport("OLEAUT32.dll", EntryPoint = "SysFreeString", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern void SysFreeString([Optional] global::Windows.Win32.Foundation.BSTR bstrString);

        /// <include file='PInvoke.XML' path='entry/members[@name="GetSystemMetrics"]/*' />
        [DllImport("USER32.dll", EntryPoint = "GetSystemMetrics", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern int GetSystemMetrics(global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_METRICS_INDEX nIndex);

        /// <include file='PInvoke.XML' path='entry/members[@name="EnumDisplayMonitors"]/*' />
        [DllImport("USER32.dll", EntryPoint = "EnumDisplayMonitors", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL EnumDisplayMonitors([Optional] global::Windows.Win32.Graphics.Gdi.HDC hdc, [Optional] global::Windows.Win32.Foundation.RECT* lprcClip, delegate* unmanaged[Stdcall]<global::Windows.Win32.Graphics.Gdi.HMONITOR, global::Windows.Win32.Graphics.Gdi.HDC, global::Windows.Win32.Foundation.RECT*, global::Windows.Win32.Foundation.LPARAM, global::Windows.Win32.Foundation.BOOL> lpfnEnum, global::Windows.Win32.Foundation.LPARAM dwData);

        /// <summary>
        /// Bound to the W export. GetMonitorInfo reads lpmi's cbSize to decide how much of the
        /// structure to fill, so cbSize must be set before the call.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "GetMonitorInfoW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL GetMonitorInfo(global::Windows.Win32.Graphics.Gdi.HMONITOR hMonitor, global::Windows.Win32.Graphics.Gdi.MONITORINFO* lpmi);

        /// <include file='PInvoke.XML' path='entry/members[@name="MonitorFromPoint"]/*' />
        [DllImport("USER32.dll", EntryPoint = "MonitorFromPoint", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Graphics.Gdi.HMONITOR MonitorFromPoint(global::System.Drawing.Point pt, global::Windows.Win32.Graphics.Gdi.MONITOR_FROM_FLAGS dwFlags);

        /// <include file='PInvoke.XML' path='entry/members[@name="GetDC"]/*' />
        [DllImport("USER32.dll", EntryPoint = "GetDC", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Graphics.Gdi.HDC GetDC([Optional] global::Windows.Win32.Foundation.HWND hWnd);

        /// <include file='PInvoke.XML' path='entry/members[@name="ReleaseDC"]/*' />
        [DllImport("USER32.dll", EntryPoint = "ReleaseDC", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern int ReleaseDC([Optional] global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.Graphics.Gdi.HDC hDC);

        /// <include file='PInvoke.XML' path='entry/members[@name="MapVirtualKey"]/*' />
        [DllImport("USER32.dll", EntryPoint = "MapVirtualKeyW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern uint MapVirtualKey(uint uCode, global::Windows.Win32.UI.Input.KeyboardAndMouse.MAP_VIRTUAL_KEY_TYPE uMapType);

        /// <include file='PInvoke.XML' path='entry/members[@name="GetForegroundWindow"]/*' />
        [DllImport("USER32.dll", EntryPoint = "GetForegroundWindow", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Foundation.HWND GetForegroundWindow();

        /// <include file='PInvoke.XML' path='entry/members[@name="SetForegroundWindow"]/*' />
        [DllImport("USER32.dll", EntryPoint = "SetForegroundWindow", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Foundation.BOOL SetForegroundWindow(global::Windows.Win32.Foundation.HWND hWnd);

        /// <include file='PInvoke.XML' path='entry/members[@name="ShowWindow"]/*' />
        [DllImport("USER32.dll", EntryPoint = "ShowWindow", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Foundation.BOOL ShowWindow(global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.UI.WindowsAndMessaging.SHOW_WINDOW_CMD nCmdShow);

        /// <include file='PInvoke.XML' path='entry/members[@name="IsIconic"]/*' />
        [DllImport("USER32.dll", EntryPoint = "IsIconic", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Foundation.BOOL IsIconic(global::Windows.Win32.Foundation.HWND hWnd);

        /// <include file='PInvoke.XML' path='entry/members[@name="IsWindowVisible"]/*' />
        [DllImport("USER32.dll", EntryPoint = "IsWindowVisible", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Foundation.BOOL IsWindowVisible(global::Windows.Win32.Foundation.HWND hWnd);

        /// <include file='PInvoke.XML' path='entry/members[@name="EnumChildWindows"]/*' />
        [DllImport("USER32.dll", EntryPoint = "EnumChildWindows", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL EnumChildWindows([Optional] global::Windows.Win32.Foundation.HWND hWndParent, delegate* unmanaged[Stdcall]<global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.LPARAM, global::Windows.Win32.Foundation.BOOL> lpEnumFunc, global::Windows.Win32.Foundation.LPARAM lParam);

        /// <summary>
        /// Returns the ID of the thread that created hWnd, or 0 when hWnd is not a window. It also
        /// writes the owning process ID through lpdwProcessId when that pointer is not null. Both
        /// the out overload and the single-argument overload further down end here.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "GetWindowThreadProcessId", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern unsafe uint GetWindowThreadProcessId(global::Windows.Win32.Foundation.HWND hWnd, [Optional] uint* lpdwProcessId);

        /// <include file='PInvoke.XML' path='entry/members[@name="AttachThreadInput"]/*' />
        [DllImport("USER32.dll", EntryPoint = "AttachThreadInput", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.1.2600")]
        internal static extern global::Windows.Win32.Foundation.BOOL AttachThreadInput(uint idAttach, uint idAttachTo, global::Windows.Win32.Foundation.BOOL fAttach);

        /// <include file='PInvoke.XML' path='entry/members[@name="DefWindowProc"]/*' />
        [DllImport("USER32.dll", EntryPoint = "DefWindowProcW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        [SupportedOSPlatform("windows5.0")]
        internal static extern global::Windows.Win32.Foundation.LRESULT DefWindowProc(global::Windows.Win32.Foundation.HWND hWnd, uint Msg, global::Windows.Win32.Foundation.WPARAM wParam, global::Windows.Win32.Foundation.LPARAM lParam);

        /// <summary>
        /// Reads a DWM attribute into the cbAttribute-byte buffer at pvAttribute and returns an
        /// HRESULT. The attribute number is a plain uint here, and the typed wrappers below convert
        /// DWMWINDOWATTRIBUTE to it.
        /// </summary>
        [DllImport("dwmapi.dll", EntryPoint = "DwmGetWindowAttribute", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.HRESULT DwmGetWindowAttributeNative(global::Windows.Win32.Foundation.HWND hwnd, uint dwAttribute, void* pvAttribute, uint cbAttribute);

        /// <summary>
        /// Writing counterpart of the import above: pvAttribute points at cbAttribute bytes holding
        /// the new value.
        /// </summary>
        [DllImport("dwmapi.dll", EntryPoint = "DwmSetWindowAttribute", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.HRESULT DwmSetWindowAttributeNative(global::Windows.Win32.Foundation.HWND hwnd, uint dwAttribute, void* pvAttribute, uint cbAttribute);

        /// <summary>
        /// Takes the capability index as a plain int, which the GetDeviceCaps wrapper converts from
        /// its enum. The result is the capability value itself, so there is no separate failure
        /// channel and no last-error capture.
        /// </summary>
        [DllImport("GDI32.dll", EntryPoint = "GetDeviceCaps", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern int GetDeviceCapsNative([Optional] global::Windows.Win32.Graphics.Gdi.HDC hdc, int index);

        /// <summary>
        /// Creates a DIB whose pixel memory the caller can write directly, because ppvBits receives
        /// the address of the bits. With a zero hSection the system allocates that memory and
        /// ignores offset. With a file-mapping handle the bits live inside that mapping at offset.
        /// </summary>
        [DllImport("GDI32.dll", EntryPoint = "CreateDIBSection", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Graphics.Gdi.HBITMAP CreateDIBSectionNative([Optional] global::Windows.Win32.Graphics.Gdi.HDC hdc, global::Windows.Win32.Graphics.Gdi.BITMAPINFO* pbmi, global::Windows.Win32.Graphics.Gdi.DIB_USAGE usage, void** ppvBits, [Optional] global::Windows.Win32.Foundation.HANDLE hSection, uint offset);

        /// <summary>
        /// Copies a cx by cy block of pixels from (x1, y1) in hdcSrc to (x, y) in hdc, combining
        /// source and destination as rop says. Some raster operations do not read hdcSrc at all,
        /// which is why it is optional.
        /// </summary>
        [DllImport("GDI32.dll", EntryPoint = "BitBlt", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL BitBltNative(global::Windows.Win32.Graphics.Gdi.HDC hdc, int x, int y, int cx, int cy, [Optional] global::Windows.Win32.Graphics.Gdi.HDC hdcSrc, int x1, int y1, global::Windows.Win32.Graphics.Gdi.ROP_CODE rop);

        /// <summary>
        /// Closes a kernel object handle; reached through the CloseHandle wrapper so the failure
        /// code is kept.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint = "CloseHandle", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL CloseHandleNative(global::Windows.Win32.Foundation.HANDLE hObject);

        /// <summary>
        /// Returns a process handle with the requested access, or a zero handle on failure. It is
        /// wrapped twice below: once returning the raw HANDLE and once inside an owning
        /// SafeFileHandle.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint = "OpenProcess", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.HANDLE OpenProcessNative(global::Windows.Win32.System.Threading.PROCESS_ACCESS_RIGHTS dwDesiredAccess, global::Windows.Win32.Foundation.BOOL bInheritHandle, uint dwProcessId);

        /// <summary>
        /// Writes the full executable path of hProcess into lpExeName. lpdwSize counts characters:
        /// the buffer capacity going in, and the number written, not counting the terminating null,
        /// coming out.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint = "QueryFullProcessImageNameW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL QueryFullProcessImageNameNative(global::Windows.Win32.Foundation.HANDLE hProcess, global::Windows.Win32.System.Threading.PROCESS_NAME_FORMAT dwFlags, global::Windows.Win32.Foundation.PWSTR lpExeName, uint* lpdwSize);

        /// <summary>
        /// Drops one reference on a loaded module; the module is unloaded when its count reaches
        /// zero.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint = "FreeLibrary", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL FreeLibraryNative(global::Windows.Win32.Foundation.HMODULE hLibModule);

        /// <summary>
        /// Returns the handle of a module that is already loaded, without adding a reference to it.
        /// With a null lpModuleName it returns the handle of the process executable.
        /// </summary>
        [DllImport("KERNEL32.dll", EntryPoint = "GetModuleHandleW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.HMODULE GetModuleHandleNative([Optional] global::Windows.Win32.Foundation.PCWSTR lpModuleName);

        /// <summary>
        /// dwCoInit is a plain uint here and the wrappers convert COINIT to it. The reserved
        /// pointer must be null, which the one-argument CoInitializeEx overload supplies.
        /// </summary>
        [DllImport("OLE32.dll", EntryPoint = "CoInitializeEx", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.HRESULT CoInitializeExNative([Optional] void* pvReserved, uint dwCoInit);

        /// <summary>
        /// Launches or opens whatever pExecInfo describes. The call reads the structure and also
        /// writes results back into it, such as the process handle and hInstApp, so it must stay
        /// pinned for the whole call.
        /// </summary>
        [DllImport("SHELL32.dll", EntryPoint = "ShellExecuteExW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL ShellExecuteExNative(global::Windows.Win32.UI.Shell.SHELLEXECUTEINFOW* pExecInfo);

        /// <summary>
        /// The meaning and required size of pvParam depend on uiAction; actions that take no buffer
        /// are covered by the three-argument wrapper, which passes null. fWinIni controls whether a
        /// change is saved to the user profile and broadcast.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "SystemParametersInfoW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL SystemParametersInfoNative(global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_ACTION uiAction, uint uiParam, [Optional] void* pvParam, global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS fWinIni);

        /// <summary>
        /// Frees a cursor the process created. Cursors obtained from LoadCursor are shared and are
        /// not freed this way, which is why the LoadCursor wrapper below does not own its handle.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "DestroyCursor", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL DestroyCursorNative(global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR hCursor);

        /// <summary>
        /// Frees an icon handle; the DestroyIcon wrapper around it keeps the failure code.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "DestroyIcon", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL DestroyIconNative(global::Windows.Win32.UI.WindowsAndMessaging.HICON hIcon);

        /// <summary>
        /// Fills pci with the current cursor's handle, flags and screen position. The cbSize field
        /// of pci must already hold the structure size.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "GetCursorInfo", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL GetCursorInfoNative(global::Windows.Win32.UI.WindowsAndMessaging.CURSORINFO* pci);

        /// <summary>
        /// Fills piconinfo for hIcon, including mask and color bitmaps that are newly created for
        /// the caller to delete with DeleteObject.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "GetIconInfo", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL GetIconInfoNative(global::Windows.Win32.UI.WindowsAndMessaging.HICON hIcon, global::Windows.Win32.UI.WindowsAndMessaging.ICONINFO* piconinfo);

        /// <summary>
        /// Draws hIcon into hdc at (xLeft, yTop), scaled to cxWidth by cyWidth. istepIfAniCur
        /// selects the frame of an animated cursor. When hbrFlickerFreeDraw is set, the icon is
        /// first drawn into an offscreen buffer filled with that brush.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "DrawIconEx", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL DrawIconExNative(global::Windows.Win32.Graphics.Gdi.HDC hdc, int xLeft, int yTop, global::Windows.Win32.UI.WindowsAndMessaging.HICON hIcon, int cxWidth, int cyWidth, uint istepIfAniCur, [Optional] global::Windows.Win32.Graphics.Gdi.HBRUSH hbrFlickerFreeDraw, global::Windows.Win32.UI.WindowsAndMessaging.DI_FLAGS diFlags);

        /// <summary>
        /// Injects cInputs events read from pInputs into the input stream and returns how many were
        /// inserted. cbSize must be the size of one INPUT, and a return smaller than cInputs means
        /// the remaining events were blocked.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "SendInput", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe uint SendInputNative(uint cInputs, global::Windows.Win32.UI.Input.KeyboardAndMouse.INPUT* pInputs, int cbSize);

        /// <summary>
        /// Moves the cursor to screen coordinates (X, Y).
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "SetCursorPos", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL SetCursorPosNative(int X, int Y);

        /// <summary>
        /// Writes the cursor position in screen coordinates into lpPoint. System.Drawing.Point is
        /// used directly because its two int fields line up with the native POINT layout.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "GetCursorPos", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL GetCursorPosNative(global::System.Drawing.Point* lpPoint);

        /// <summary>
        /// Raises hWnd to the top of the Z order, activating it when it is a top-level window.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "BringWindowToTop", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL BringWindowToTopNative(global::Windows.Win32.Foundation.HWND hWnd);

        /// <summary>
        /// Calls lpEnumFunc once per top-level window, passing lParam through unchanged, until the
        /// callback returns FALSE or the windows run out. The callback must be a static
        /// UnmanagedCallersOnly method with exactly this signature, and lParam is the way to carry
        /// caller state into it.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "EnumWindows", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL EnumWindowsNative(delegate* unmanaged[Stdcall]<global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.LPARAM, global::Windows.Win32.Foundation.BOOL> lpEnumFunc, global::Windows.Win32.Foundation.LPARAM lParam);

        /// <summary>
        /// Returns the window that stands in the relation uCmd names to hWnd, such as owner, first
        /// child or next sibling. It returns a null handle when no such window exists.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "GetWindow", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.HWND GetWindowNative(global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.UI.WindowsAndMessaging.GET_WINDOW_CMD uCmd);

        /// <summary>
        /// Reads the 32-bit window value nIndex selects, such as the style or extended style. A
        /// result of 0 can be a real value, so the wrapper clears the last error before calling.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "GetWindowLongW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern int GetWindowLongNative(global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_LONG_PTR_INDEX nIndex);

        /// <summary>
        /// Stores dwNewLong at nIndex and returns the previous value, which can legitimately be 0.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "SetWindowLongW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern int SetWindowLongNative(global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_LONG_PTR_INDEX nIndex, int dwNewLong);

        /// <summary>
        /// Returns the title length in characters without the terminating null, so a buffer for
        /// GetWindowText needs this value plus one.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "GetWindowTextLengthW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern int GetWindowTextLengthNative(global::Windows.Win32.Foundation.HWND hWnd);

        /// <summary>
        /// Copies at most nMaxCount - 1 title characters plus a terminating null into lpString and
        /// returns the number of characters copied.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "GetWindowTextW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern int GetWindowTextNative(global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.Foundation.PWSTR lpString, int nMaxCount);

        /// <summary>
        /// Same buffer contract as GetWindowTextW, but for the window's registered class name.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "GetClassNameW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern int GetClassNameNative(global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.Foundation.PWSTR lpClassName, int nMaxCount);

        /// <summary>
        /// Finds a top-level window by class name, title or both, where a null pointer for either
        /// one matches any value.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "FindWindowW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.HWND FindWindowNative([Optional] global::Windows.Win32.Foundation.PCWSTR lpClassName, [Optional] global::Windows.Win32.Foundation.PCWSTR lpWindowName);

        /// <summary>
        /// Registers a window class described by param0 and returns its atom, or 0 on failure.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "RegisterClassExW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe ushort RegisterClassExNative(global::Windows.Win32.UI.WindowsAndMessaging.WNDCLASSEXW* param0);

        /// <summary>
        /// Destroys a menu and frees the memory it uses.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "DestroyMenu", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL DestroyMenuNative(global::Windows.Win32.UI.WindowsAndMessaging.HMENU hMenu);

        /// <summary>
        /// Creates a window and returns its handle, or a null handle on failure. lpParam is handed
        /// on to the new window's creation messages.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "CreateWindowExW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.HWND CreateWindowExNative(global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_EX_STYLE dwExStyle, [Optional] global::Windows.Win32.Foundation.PCWSTR lpClassName, [Optional] global::Windows.Win32.Foundation.PCWSTR lpWindowName, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, int X, int Y, int nWidth, int nHeight, [Optional] global::Windows.Win32.Foundation.HWND hWndParent, [Optional] global::Windows.Win32.UI.WindowsAndMessaging.HMENU hMenu, [Optional] global::Windows.Win32.Foundation.HINSTANCE hInstance, [Optional] void* lpParam);

        /// <summary>
        /// Destroys hWnd after sending it its destroy messages. It has to be called from the thread
        /// that created the window.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "DestroyWindow", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL DestroyWindowNative(global::Windows.Win32.Foundation.HWND hWnd);

        /// <summary>
        /// Updates a layered window's position, size and content in one call. The pixels come from
        /// hdcSrc at pptSrc and pblend supplies the alpha blending; pptDst and psize may be null to
        /// keep the current position and size.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "UpdateLayeredWindow", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe global::Windows.Win32.Foundation.BOOL UpdateLayeredWindowNative(global::Windows.Win32.Foundation.HWND hWnd, [Optional] global::Windows.Win32.Graphics.Gdi.HDC hdcDst, [Optional] global::System.Drawing.Point* pptDst, [Optional] global::Windows.Win32.Foundation.SIZE* psize, [Optional] global::Windows.Win32.Graphics.Gdi.HDC hdcSrc, [Optional] global::System.Drawing.Point* pptSrc, global::Windows.Win32.Foundation.COLORREF crKey, [Optional] global::Windows.Win32.Graphics.Gdi.BLENDFUNCTION* pblend, global::Windows.Win32.UI.WindowsAndMessaging.UPDATE_LAYERED_WINDOW_FLAGS dwFlags);

        /// <summary>
        /// Moves, resizes or reorders hWnd, with uFlags deciding which of hWndInsertAfter, position
        /// and size are applied.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "SetWindowPos", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL SetWindowPosNative(global::Windows.Win32.Foundation.HWND hWnd, [Optional] global::Windows.Win32.Foundation.HWND hWndInsertAfter, int X, int Y, int cx, int cy, global::Windows.Win32.UI.WindowsAndMessaging.SET_WINDOW_POS_FLAGS uFlags);

        /// <summary>
        /// Loads a cursor resource. With a zero hInstance, lpCursorName is read as one of the
        /// predefined system cursors such as IDC_HAND.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "LoadCursorW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR LoadCursorNative([Optional] global::Windows.Win32.Foundation.HINSTANCE hInstance, global::Windows.Win32.Foundation.PCWSTR lpCursorName);

        /// <summary>
        /// Searches the children of hWndParent, starting after hWndChildAfter, for a window
        /// matching the class and title. Passing each result back as hWndChildAfter steps through
        /// every match.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "FindWindowExW", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.HWND FindWindowExNative([Optional] global::Windows.Win32.Foundation.HWND hWndParent, [Optional] global::Windows.Win32.Foundation.HWND hWndChildAfter, [Optional] global::Windows.Win32.Foundation.PCWSTR lpszClass, [Optional] global::Windows.Win32.Foundation.PCWSTR lpszWindow);

        /// <summary>
        /// Creates or replaces a timer that fires every uElapse milliseconds. With a window,
        /// nIDEvent is the timer ID and is returned; without one, the system picks the ID and
        /// returns it, and 0 means failure. When lpTimerFunc is null the timer posts WM_TIMER
        /// instead of calling a function.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "SetTimer", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern unsafe nuint SetTimerNative([Optional] global::Windows.Win32.Foundation.HWND hWnd, nuint nIDEvent, uint uElapse, [Optional] delegate* unmanaged[Stdcall]<global::Windows.Win32.Foundation.HWND, uint, nuint, uint, void> lpTimerFunc);

        /// <summary>
        /// Stops the timer named by the same window and ID pair that SetTimer used or returned.
        /// </summary>
        [DllImport("USER32.dll", EntryPoint = "KillTimer", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        internal static extern global::Windows.Win32.Foundation.BOOL KillTimerNative([Optional] global::Windows.Win32.Foundation.HWND hWnd, nuint uIDEvent);
        #endregion

        #region Methods
        /// <include file='PInvoke.XML' path='entry/members[@name="CloseHandle"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL CloseHandle(global::Windows.Win32.Foundation.HANDLE hObject)
        {
            // The imports do not set SetLastError, so the runtime does not save the thread's last
            // error after the call. Clearing the OS value first means that when a function
            // succeeds without touching the error, the saved value is 0 rather than a stale code
            // from an earlier call.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = CloseHandleNative(hObject);
            // Copied right after the native call, before anything else can overwrite the thread's
            // last error. It goes into the runtime slot that Marshal.GetLastPInvokeError and
            // Marshal.GetLastWin32Error read. Every wrapper below that brackets its call this way
            // relies on the same reasoning.
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }
        /// <include file='PInvoke.XML' path='entry/members[@name="SelectObject"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe DeleteObjectSafeHandle SelectObject(Windows.Win32.Graphics.Gdi.HDC hdc, global::System.Runtime.InteropServices.SafeHandle h)
        {
            // Set only when DangerousAddRef succeeds, so the finally block releases exactly the
            // reference that was taken. If h is null, or DangerousAddRef throws because h is
            // already closed, nothing is released.
            bool h_addRef = false;
            try
            {
                global::Windows.Win32.Graphics.Gdi.HGDIOBJ h_handle;
                // A null SafeHandle is rejected before any native call, unlike the optional
                // SafeHandle parameters elsewhere here that turn null into a zero handle.
                if(h is not null)
                {
                    // The extra reference keeps another thread from closing h while GDI is using
                    // its raw value.
                    h.DangerousAddRef(ref h_addRef);
                    h_handle = (global::Windows.Win32.Graphics.Gdi.HGDIOBJ)h.DangerousGetHandle();
                }
                else
                {
                    throw new global::System.ArgumentNullException(nameof(h));
                }
                // The wrapper is created with a zero handle and ownsHandle false, then filled by
                // InitHandle. The previous selection still belongs to whoever selected it, so
                // disposing or finalizing the wrapper deletes nothing.
                var __result = new DeleteObjectSafeHandle(unchecked((nint)0), false);
                // Calls the raw SelectObject import with the borrowed value. Its result, the
                // previously selected object or zero on failure, goes into the wrapper, and no
                // last error is captured.
                global::System.Runtime.InteropServices.Marshal.InitHandle(__result, (nint)SelectObject(hdc, h_handle).Value);
                return __result;
            }
            finally
            {
                // Runs on success and on exceptions alike, and releases only when a reference was
                // actually taken.
                if(h_addRef)
                    h.DangerousRelease();
            }
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="BitBlt"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL BitBlt(Windows.Win32.Graphics.Gdi.HDC hdc, int x, int y, int cx, int cy, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Graphics.Gdi.HDC hdcSrc, int x1, int y1, Windows.Win32.Graphics.Gdi.ROP_CODE rop)
        {
            // BitBlt reports failure as FALSE with the reason in the last error, captured here as
            // in CloseHandle.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = BitBltNative(hdc, x, y, cx, cy, hdcSrc, x1, y1, rop);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="GetDpiForMonitor"]/*' />
        [SupportedOSPlatform("windows8.1")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.HRESULT GetDpiForMonitor(Windows.Win32.Graphics.Gdi.HMONITOR hmonitor, Windows.Win32.UI.HiDpi.MONITOR_DPI_TYPE dpiType, out uint dpiX, out uint dpiY)
        {
            // Both out variables are pinned, so the native call writes straight into the caller's
            // storage. On a failing HRESULT the caller should not rely on their contents.
            fixed (uint* dpiY_local = &dpiY)
            fixed (uint* dpiX_local = &dpiX)
            {
                // Goes to the pointer import, which returns the HRESULT directly, so nothing is
                // captured from the last error.
                return GetDpiForMonitor(hmonitor, dpiType, dpiX_local, dpiY_local);
            }
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="CreateDIBSection"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe DeleteObjectHBITMAPSafeHandle CreateDIBSection([global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Graphics.Gdi.HDC hdc, global::Windows.Win32.Graphics.Gdi.BITMAPINFO* pbmi, Windows.Win32.Graphics.Gdi.DIB_USAGE usage, out void* ppvBits, [global::System.Runtime.InteropServices.Optional] global::System.Runtime.InteropServices.SafeHandle hSection, uint offset)
        {
            // Records whether a reference on hSection was taken, so that the finally block
            // releases only that reference.
            bool hSection_addRef = false;
            try
            {
                // ppvBits is pinned so the native call stores the address of the bits directly in
                // the caller's out variable.
                fixed (void** ppvBits_local = &ppvBits)
                {
                    global::Windows.Win32.Foundation.HANDLE hSection_local;
                    if(hSection is not null)
                    {
                        hSection.DangerousAddRef(ref hSection_addRef);
                        hSection_local = (global::Windows.Win32.Foundation.HANDLE)hSection.DangerousGetHandle();
                    }
                    else
                    {
                        // A null hSection becomes a zero handle, which makes the system allocate
                        // the pixel memory itself and ignore offset.
                        hSection_local = (global::Windows.Win32.Foundation.HANDLE)new global::System.IntPtr(0);
                    }
                    // Unlike the SelectObject result, the new bitmap belongs to the caller. The
                    // wrapper is therefore created with ownsHandle true, and its release logic
                    // runs when it is disposed or finalized.
                    var __result = new DeleteObjectHBITMAPSafeHandle(unchecked((nint)0), true);
                    // Goes through the pointer overload rather than the import, so the last error
                    // is captured; a failed call leaves a zero handle in the wrapper.
                    global::System.Runtime.InteropServices.Marshal.InitHandle(__result, (nint)CreateDIBSection(hdc, pbmi, usage, ppvBits_local, hSection_local, offset).Value);
                    return __result;
                }
            }
            finally
            {
                if(hSection_addRef)
                    hSection.DangerousRelease();
            }
        }
        /// <summary>
        /// Pointer overload that every CreateDIBSection path here reaches, CreateTopDownDIBSection
        /// included. It only adds last-error capture around the import.
        /// </summary>
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Graphics.Gdi.HBITMAP CreateDIBSection([global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Graphics.Gdi.HDC hdc, global::Windows.Win32.Graphics.Gdi.BITMAPINFO* pbmi, Windows.Win32.Graphics.Gdi.DIB_USAGE usage, void** ppvBits, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HANDLE hSection, uint offset)
        {
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = CreateDIBSectionNative(hdc, pbmi, usage, ppvBits, hSection, offset);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="WM_LBUTTONUP"]/*' />
        internal const uint WM_LBUTTONUP = 514;

        /// <include file='PInvoke.XML' path='entry/members[@name="GetApplicationUserModelId"]/*' />
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.WIN32_ERROR GetApplicationUserModelId(global::System.Runtime.InteropServices.SafeHandle hProcess, ref uint applicationUserModelIdLength, [global::System.Runtime.InteropServices.Optional] global::System.Span<char> applicationUserModelId)
        {
            bool hProcess_addRef = false;
            try
            {
                // An empty span pins to a null pointer, so a caller can pass 0 in
                // applicationUserModelIdLength to learn the needed length from the returned error
                // and the updated count. The length is not taken from the span, so it has to stay
                // within the span's Length.
                fixed (char* applicationUserModelId_local = &applicationUserModelId.GetPinnableReference())
                fixed (uint* applicationUserModelIdLength_local = &applicationUserModelIdLength)
                {
                    global::Windows.Win32.Foundation.HANDLE hProcess_local;
                    if(hProcess is not null)
                    {
                        hProcess.DangerousAddRef(ref hProcess_addRef);
                        hProcess_local = (global::Windows.Win32.Foundation.HANDLE)hProcess.DangerousGetHandle();
                    }
                    else
                    {
                        // A null process handle throws here instead of reaching the call as zero.
                        throw new global::System.ArgumentNullException(nameof(hProcess));
                    }
                    // The WIN32_ERROR returned is the function's own result code, so no last-error
                    // capture is involved.
                    return GetApplicationUserModelId(hProcess_local, applicationUserModelIdLength_local, (global::Windows.Win32.Foundation.PWSTR)applicationUserModelId_local);
                }
            }
            finally
            {
                if(hProcess_addRef)
                    hProcess.DangerousRelease();
            }
        }
        /// <include file='PInvoke.XML' path='entry/members[@name="CoCreateInstance"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.HRESULT CoCreateInstance<T>(in global::System.Guid rclsid, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.System.Com.IUnknown* pUnkOuter, global::Windows.Win32.System.Com.CLSCTX dwClsContext, out T* ppv) where T : unmanaged
        {
            // rclsid is an in parameter, so pinning it hands the native call a pointer to the
            // caller's own GUID.
            fixed (global::System.Guid* rclsid_local = &rclsid)
            {
                // The interface ID comes from T's type GUID, so T must be the interface struct
                // declared with that interface's IID. The returned pointer is then already typed
                // as T*.
                var riid_local = typeof(T).GUID;
                void* ppv_local;
                var __result = CoCreateInstance(rclsid_local, pUnkOuter, dwClsContext, &riid_local, &ppv_local);
                // ppv is assigned from the native output whatever the HRESULT, so callers test the
                // HRESULT before dereferencing it. On success the caller holds one reference to
                // release.
                ppv = (T*)ppv_local;
                return __result;
            }
        }

        /// <summary>
        /// Passes null for the reserved pointer, the only value it may take.
        /// </summary>
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.HRESULT CoInitializeEx(global::Windows.Win32.System.Com.COINIT dwCoInit)
            => CoInitializeEx(null, dwCoInit);

        /// <include file='PInvoke.XML' path='entry/members[@name="CoInitializeEx"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.HRESULT CoInitializeEx([global::System.Runtime.InteropServices.Optional] void* pvReserved, global::Windows.Win32.System.Com.COINIT dwCoInit)
        {
            // Returns S_OK the first time a thread is initialized, S_FALSE when it was already
            // initialized with the same model, and RPC_E_CHANGED_MODE when a different model was
            // set. Every successful call, S_FALSE included, is matched by one CoUninitialize on
            // the same thread.
            var __result = CoInitializeExNative(pvReserved, (uint)dwCoInit);
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="ShellExecuteEx"]/*' />
        [SupportedOSPlatform("windows5.1.2600")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL ShellExecuteEx(ref global::Windows.Win32.UI.Shell.SHELLEXECUTEINFOW pExecInfo)
        {
            // Pins the caller's structure in place, so the fields the call writes back land in the
            // caller's variable. cbSize must already hold the structure size.
            fixed (global::Windows.Win32.UI.Shell.SHELLEXECUTEINFOW* pExecInfo_local = &pExecInfo)
            {
                return ShellExecuteEx(pExecInfo_local);
            }
        }
        [SupportedOSPlatform("windows5.1.2600")]
        internal static unsafe global::Windows.Win32.Foundation.BOOL ShellExecuteEx(global::Windows.Win32.UI.Shell.SHELLEXECUTEINFOW* pExecInfo)
        {
            // ShellExecuteEx returns FALSE on failure with the reason in the last error, which is
            // captured here.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = ShellExecuteExNative(pExecInfo);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="GetMonitorInfo"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL GetMonitorInfo(global::Windows.Win32.Graphics.Gdi.HMONITOR hMonitor, ref global::Windows.Win32.Graphics.Gdi.MONITORINFO lpmi)
        {
            // Pins the caller's MONITORINFO so the monitor and work-area rectangles are written
            // straight into it; its cbSize must be set first.
            fixed (global::Windows.Win32.Graphics.Gdi.MONITORINFO* lpmi_local = &lpmi)
            {
                // Calls the import directly with no last-error capture, so callers go by the BOOL
                // result alone.
                return GetMonitorInfo(hMonitor, lpmi_local);
            }
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="SystemParametersInfo"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.BOOL SystemParametersInfo(global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_ACTION uiAction, uint uiParam, global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS fWinIni)
        {
            // For actions that take no buffer: null pvParam is handed to the four-argument
            // overload.
            return SystemParametersInfo(uiAction, uiParam, null, fWinIni);
        }
        /// <include file='PInvoke.XML' path='entry/members[@name="SystemParametersInfo"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.BOOL SystemParametersInfo(global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_ACTION uiAction, uint uiParam, [global::System.Runtime.InteropServices.Optional] void* pvParam, global::Windows.Win32.UI.WindowsAndMessaging.SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS fWinIni)
        {
            // Failure is a FALSE result with its reason in the last error, captured as in
            // CloseHandle.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = SystemParametersInfoNative(uiAction, uiParam, pvParam, fWinIni);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }
        /// <include file='PInvoke.XML' path='entry/members[@name="GetDeviceCaps"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static int GetDeviceCaps([global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Graphics.Gdi.HDC hdc, Windows.Win32.Graphics.Gdi.GET_DEVICE_CAPS_INDEX index)
        {
            // The enum passes through uint on the way to int so its bits are kept as they are, and
            // the capability value comes back unchanged.
            var __result = GetDeviceCapsNative(hdc, (int)(uint)index);
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="DwmGetWindowAttribute (System.Span&lt;byte&gt;)"]/*' />
        [SupportedOSPlatform("windows6.0.6000")]
        internal static unsafe global::Windows.Win32.Foundation.HRESULT DwmGetWindowAttribute(global::Windows.Win32.Foundation.HWND hwnd, global::Windows.Win32.Graphics.Dwm.DWMWINDOWATTRIBUTE dwAttribute, global::System.Span<byte> pvAttribute)
        {
            // An empty span pins to a null pointer and a size of 0.
            fixed (byte* pvAttribute_local = &pvAttribute.GetPinnableReference())
            {
                // cbAttribute is the span's byte length, so the span must be as large as the
                // attribute's value. For example, a RECT-valued attribute needs 16 bytes, four
                // 4-byte ints.
                return DwmGetWindowAttribute(hwnd, dwAttribute, pvAttribute_local, unchecked((uint)pvAttribute.Length));
            }
        }

        [SupportedOSPlatform("windows6.0.6000")]
        internal static unsafe global::Windows.Win32.Foundation.HRESULT DwmGetWindowAttribute(global::Windows.Win32.Foundation.HWND hwnd, global::Windows.Win32.Graphics.Dwm.DWMWINDOWATTRIBUTE dwAttribute, void* pvAttribute, uint cbAttribute)
        {
            // Converts the typed attribute to the uint the import expects and returns its HRESULT
            // as is, with no last-error capture.
            var __result = DwmGetWindowAttributeNative(hwnd, (uint)dwAttribute, pvAttribute, cbAttribute);
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="DwmSetWindowAttribute (System.ReadOnlySpan&lt;byte&gt;)"]/*' />
        [SupportedOSPlatform("windows6.0.6000")]
        internal static unsafe global::Windows.Win32.Foundation.HRESULT DwmSetWindowAttribute(global::Windows.Win32.Foundation.HWND hwnd, global::Windows.Win32.Graphics.Dwm.DWMWINDOWATTRIBUTE dwAttribute, global::System.ReadOnlySpan<byte> pvAttribute)
        {
            // Setting takes a read-only span because the call only reads the value; an int or BOOL
            // attribute goes in as a 4-byte span.
            fixed (byte* pvAttribute_local = &pvAttribute.GetPinnableReference())
            {
                return DwmSetWindowAttribute(hwnd, dwAttribute, pvAttribute_local, unchecked((uint)pvAttribute.Length));
            }
        }

        [SupportedOSPlatform("windows6.0.6000")]
        internal static unsafe global::Windows.Win32.Foundation.HRESULT DwmSetWindowAttribute(global::Windows.Win32.Foundation.HWND hwnd, global::Windows.Win32.Graphics.Dwm.DWMWINDOWATTRIBUTE dwAttribute, void* pvAttribute, uint cbAttribute)
        {
            var __result = DwmSetWindowAttributeNative(hwnd, (uint)dwAttribute, pvAttribute, cbAttribute);
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="BringWindowToTop"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL BringWindowToTop(global::Windows.Win32.Foundation.HWND hWnd)
        {
            // A FALSE result comes with its reason in the last error, captured here.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = BringWindowToTopNative(hWnd);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="EnumWindows"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.BOOL EnumWindows(delegate* unmanaged[Stdcall]<global::Windows.Win32.Foundation.HWND, global::Windows.Win32.Foundation.LPARAM, global::Windows.Win32.Foundation.BOOL> lpEnumFunc, global::Windows.Win32.Foundation.LPARAM lParam)
        {
            // When the callback ends the walk early by returning FALSE, EnumWindows also returns
            // FALSE. Because the error was cleared first, a captured value still 0 afterwards
            // points to an early stop rather than a failure, provided the callback leaves the
            // error alone.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = EnumWindowsNative(lpEnumFunc, lParam);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="GetWindow"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static Windows.Win32.Foundation.HWND GetWindow(global::Windows.Win32.Foundation.HWND hWnd, Windows.Win32.UI.WindowsAndMessaging.GET_WINDOW_CMD uCmd)
        {
            // A null result is normal when no window stands in the requested relation. With the
            // error cleared first, a 0 error after a null result means no such window rather than
            // a failure.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = GetWindowNative(hWnd, uCmd);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="GetWindowLong"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static int GetWindowLong(global::Windows.Win32.Foundation.HWND hWnd, Windows.Win32.UI.WindowsAndMessaging.WINDOW_LONG_PTR_INDEX nIndex)
        {
            // Clearing matters here: for a window whose extended style is 0, GetWindowLong returns
            // 0 on success, so only a nonzero captured error marks a failure.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = GetWindowLongNative(hWnd, nIndex);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="SetWindowLong"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static int SetWindowLong(global::Windows.Win32.Foundation.HWND hWnd, Windows.Win32.UI.WindowsAndMessaging.WINDOW_LONG_PTR_INDEX nIndex, int dwNewLong)
        {
            // SetWindowLong returns the previous value, so a 0 result is a failure only when the
            // captured last error is nonzero, and that test depends on the clear.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = SetWindowLongNative(hWnd, nIndex, dwNewLong);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="GetWindowTextLength"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static int GetWindowTextLength(global::Windows.Win32.Foundation.HWND hWnd)
        {
            // 0 is also the answer for a window without a title; the captured last error tells
            // that case apart from a failure.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = GetWindowTextLengthNative(hWnd);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }
        /// <include file='PInvoke.XML' path='entry/members[@name="GetWindowText (System.Span&lt;char&gt;)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe int GetWindowText(global::Windows.Win32.Foundation.HWND hWnd, global::System.Span<char> lpString)
        {
            // An empty span gives a null pointer and a count of 0, so nothing is written.
            fixed (char* lpString_local = &lpString.GetPinnableReference())
            {
                // The whole span length goes in as nMaxCount, and that count includes room for the
                // terminator. Example: a 5-char span and the title Calculator produce Calc with a
                // null in the fifth slot, and a return value of 4.
                return GetWindowText(hWnd, (global::Windows.Win32.Foundation.PWSTR)lpString_local, unchecked((int)lpString.Length));
            }
        }

        /// <summary>
        /// Pointer form: lpString must point to at least nMaxCount writable chars.
        /// </summary>
        [SupportedOSPlatform("windows5.0")]
        internal static int GetWindowText(global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.Foundation.PWSTR lpString, int nMaxCount)
        {
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = GetWindowTextNative(hWnd, lpString, nMaxCount);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }
        /// <include file='PInvoke.XML' path='entry/members[@name="GetClassName (System.Span&lt;char&gt;)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe int GetClassName(global::Windows.Win32.Foundation.HWND hWnd, global::System.Span<char> lpClassName)
        {
            // Same sizing as GetWindowText: a span of n chars holds at most n - 1 name characters
            // plus the terminator.
            fixed (char* lpClassName_local = &lpClassName.GetPinnableReference())
            {
                // Returns the number of characters copied, or 0 on failure, with the failure code
                // captured by the pointer overload.
                return GetClassName(hWnd, (global::Windows.Win32.Foundation.PWSTR)lpClassName_local, unchecked((int)lpClassName.Length));
            }
        }

        [SupportedOSPlatform("windows5.0")]
        internal static int GetClassName(global::Windows.Win32.Foundation.HWND hWnd, global::Windows.Win32.Foundation.PWSTR lpClassName, int nMaxCount)
        {
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = GetClassNameNative(hWnd, lpClassName, nMaxCount);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="GetWindowThreadProcessId (System.Out&lt;uint&gt;)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe uint GetWindowThreadProcessId(global::Windows.Win32.Foundation.HWND hWnd, out uint lpdwProcessId)
        {
            // Pins the out variable so the process ID is written into it; the thread ID is the
            // return value.
            fixed (uint* lpdwProcessId_local = &lpdwProcessId)
            {
                return GetWindowThreadProcessId(hWnd, lpdwProcessId_local);
            }
        }
        /// <summary>
        /// Passes a null pointer, so only the thread ID is produced and no process ID is written.
        /// </summary>
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe uint GetWindowThreadProcessId(global::Windows.Win32.Foundation.HWND hWnd)
            => GetWindowThreadProcessId(hWnd, (uint*)0);

        /// <include file='PInvoke.XML' path='entry/members[@name="OpenProcess (SafeHandle)"]/*' />
        [SupportedOSPlatform("windows5.1.2600")]
        [OverloadResolutionPriority(1)]
        internal static unsafe SafeFileHandle OpenProcess_SafeHandle(global::Windows.Win32.System.Threading.PROCESS_ACCESS_RIGHTS dwDesiredAccess, global::Windows.Win32.Foundation.BOOL bInheritHandle, uint dwProcessId)
        {
            // Created with ownsHandle true, so disposing or finalizing the wrapper closes the
            // process handle. SafeFileHandle treats both 0 and -1 as invalid.
            var __result = new SafeFileHandle(unchecked((nint)0), true);
            // Goes through the raw OpenProcess wrapper. When the call fails the handle is zero,
            // IsInvalid is true, and Marshal.GetLastPInvokeError holds the code that call
            // captured.
            global::System.Runtime.InteropServices.Marshal.InitHandle(__result, (nint)OpenProcess(dwDesiredAccess, bInheritHandle, dwProcessId).Value);
            return __result;
        }

        [SupportedOSPlatform("windows5.1.2600")]
        internal static global::Windows.Win32.Foundation.HANDLE OpenProcess(global::Windows.Win32.System.Threading.PROCESS_ACCESS_RIGHTS dwDesiredAccess, global::Windows.Win32.Foundation.BOOL bInheritHandle, uint dwProcessId)
        {
            // OpenProcess returns a zero handle on failure, with the reason in the captured last
            // error.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = OpenProcessNative(dwDesiredAccess, bInheritHandle, dwProcessId);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="QueryFullProcessImageName (System.Span&lt;char&gt;)"]/*' />
        [SupportedOSPlatform("windows6.0.6000")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL QueryFullProcessImageName(global::System.Runtime.InteropServices.SafeHandle hProcess, global::Windows.Win32.System.Threading.PROCESS_NAME_FORMAT dwFlags, global::System.Span<char> lpExeName, ref uint lpdwSize)
        {
            bool hProcess_addRef = false;
            try
            {
                // lpdwSize is pinned separately and is not set from the span, so the caller sets
                // it to the span's capacity. Example: a 260-char span with lpdwSize 260 and a
                // 30-character path leaves lpdwSize at 30 and the path in the first 30 chars.
                fixed (uint* lpdwSize_local = &lpdwSize)
                fixed (char* lpExeName_local = &lpExeName.GetPinnableReference())
                {
                    global::Windows.Win32.Foundation.HANDLE hProcess_local;
                    if(hProcess is not null)
                    {
                        hProcess.DangerousAddRef(ref hProcess_addRef);
                        hProcess_local = (global::Windows.Win32.Foundation.HANDLE)hProcess.DangerousGetHandle();
                    }
                    else
                    {
                        // A null process handle throws; this parameter has no zero-handle
                        // fallback.
                        throw new global::System.ArgumentNullException(nameof(hProcess));
                    }
                    return QueryFullProcessImageName(hProcess_local, dwFlags, (global::Windows.Win32.Foundation.PWSTR)lpExeName_local, lpdwSize_local);
                }
            }
            finally
            {
                if(hProcess_addRef)
                    hProcess.DangerousRelease();
            }
        }

        [SupportedOSPlatform("windows6.0.6000")]
        internal static unsafe global::Windows.Win32.Foundation.BOOL QueryFullProcessImageName(global::Windows.Win32.Foundation.HANDLE hProcess, global::Windows.Win32.System.Threading.PROCESS_NAME_FORMAT dwFlags, global::Windows.Win32.Foundation.PWSTR lpExeName, uint* lpdwSize)
        {
            // Failure is a FALSE result, for example when the buffer is too small for the path,
            // with the reason captured here.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = QueryFullProcessImageNameNative(hProcess, dwFlags, lpExeName, lpdwSize);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="FreeLibrary"]/*' />
        [SupportedOSPlatform("windows5.1.2600")]
        internal static global::Windows.Win32.Foundation.BOOL FreeLibrary(Windows.Win32.Foundation.HMODULE hLibModule)
        {
            // The wrapper returned by GetModuleHandle below does not own its handle, so disposing
            // it never leads here.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = FreeLibraryNative(hLibModule);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }
        /// <include file='PInvoke.XML' path='entry/members[@name="GetModuleHandle (SafeHandle)"]/*' />
        [SupportedOSPlatform("windows5.1.2600")]
        [OverloadResolutionPriority(1)]
        internal static unsafe FreeLibrarySafeHandle GetModuleHandle([global::System.Runtime.InteropServices.Optional] string lpModuleName)
        {
            // A null string pins to a null pointer, which asks for the module of the process
            // executable.
            fixed (char* lpModuleName_local = lpModuleName)
            {
                // ownsHandle is false because GetModuleHandle adds no reference to the module;
                // freeing through the wrapper would drop a reference held elsewhere.
                var __result = new FreeLibrarySafeHandle(unchecked((nint)0), false);
                // A module that is not loaded gives a zero handle, and the reason is in the last
                // error that the inner call captured.
                global::System.Runtime.InteropServices.Marshal.InitHandle(__result, (nint)GetModuleHandle((global::Windows.Win32.Foundation.PCWSTR)lpModuleName_local).Value);
                return __result;
            }
        }
        [SupportedOSPlatform("windows5.1.2600")]
        internal static global::Windows.Win32.Foundation.HMODULE GetModuleHandle([global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.PCWSTR lpModuleName)
        {
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = GetModuleHandleNative(lpModuleName);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="GetCursorInfo (ref)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL GetCursorInfo(ref Windows.Win32.UI.WindowsAndMessaging.CURSORINFO pci)
        {
            // The caller's CURSORINFO is pinned and filled in place, and its cbSize must hold the
            // structure size before the call.
            fixed (global::Windows.Win32.UI.WindowsAndMessaging.CURSORINFO* pci_local = &pci)
            {
                return GetCursorInfo(pci_local);
            }
        }
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.BOOL GetCursorInfo(global::Windows.Win32.UI.WindowsAndMessaging.CURSORINFO* pci)
        {
            // A FALSE result comes with its reason captured here.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = GetCursorInfoNative(pci);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="DestroyCursor"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL DestroyCursor(global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR hCursor)
        {
            // A FALSE result with a captured error reports that the cursor could not be destroyed.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = DestroyCursorNative(hCursor);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="DestroyIcon"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL DestroyIcon(global::Windows.Win32.UI.WindowsAndMessaging.HICON hIcon)
        {
            // Frees only the icon itself. The bitmaps that GetIconInfo returns for an icon are
            // separate objects and are deleted with DeleteObject, not here.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = DestroyIconNative(hIcon);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="GetIconInfo (System.Out&lt;Windows.Win32.UI.WindowsAndMessaging.ICONINFO&gt;)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL GetIconInfo(global::System.Runtime.InteropServices.SafeHandle hIcon, out Windows.Win32.UI.WindowsAndMessaging.ICONINFO piconinfo)
        {
            bool hIcon_addRef = false;
            try
            {
                // The out structure is pinned and filled directly. On success its hbmMask and
                // hbmColor are new bitmaps the caller deletes with DeleteObject, and hbmColor is
                // zero for a monochrome icon.
                fixed (global::Windows.Win32.UI.WindowsAndMessaging.ICONINFO* piconinfo_local = &piconinfo)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HICON hIcon_local;
                    // A null icon handle throws before any native call.
                    if(hIcon is not null)
                    {
                        hIcon.DangerousAddRef(ref hIcon_addRef);
                        hIcon_local = (global::Windows.Win32.UI.WindowsAndMessaging.HICON)hIcon.DangerousGetHandle();
                    }
                    else
                    {
                        throw new global::System.ArgumentNullException(nameof(hIcon));
                    }
                    // Goes to the pointer overload, so the last error is captured.
                    return GetIconInfo(hIcon_local, piconinfo_local);
                }
            }
            finally
            {
                if(hIcon_addRef)
                    hIcon.DangerousRelease();
            }
        }
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.BOOL GetIconInfo(global::Windows.Win32.UI.WindowsAndMessaging.HICON hIcon, global::Windows.Win32.UI.WindowsAndMessaging.ICONINFO* piconinfo)
        {
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = GetIconInfoNative(hIcon, piconinfo);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="DrawIconEx"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static global::Windows.Win32.Foundation.BOOL DrawIconEx(global::Windows.Win32.Graphics.Gdi.HDC hdc, int xLeft, int yTop, global::System.Runtime.InteropServices.SafeHandle hIcon, int cxWidth, int cyWidth, uint istepIfAniCur, [global::System.Runtime.InteropServices.Optional] global::System.Runtime.InteropServices.SafeHandle hbrFlickerFreeDraw, global::Windows.Win32.UI.WindowsAndMessaging.DI_FLAGS diFlags)
        {
            // One flag per borrowed handle lets the finally block release each one on its own. If
            // the brush's AddRef throws after the icon's succeeded, the icon reference is still
            // released.
            bool hIcon_addRef = false;
            bool hbrFlickerFreeDraw_addRef = false;
            try
            {
                global::Windows.Win32.UI.WindowsAndMessaging.HICON hIcon_local;
                if(hIcon is not null)
                {
                    hIcon.DangerousAddRef(ref hIcon_addRef);
                    hIcon_local = (global::Windows.Win32.UI.WindowsAndMessaging.HICON)hIcon.DangerousGetHandle();
                }
                else
                {
                    // The icon is required, so null throws ArgumentNullException.
                    throw new global::System.ArgumentNullException(nameof(hIcon));
                }
                global::Windows.Win32.Graphics.Gdi.HBRUSH hbrFlickerFreeDraw_local;
                // The brush is optional, and only a non-null one is borrowed.
                if(hbrFlickerFreeDraw is not null)
                {
                    hbrFlickerFreeDraw.DangerousAddRef(ref hbrFlickerFreeDraw_addRef);
                    hbrFlickerFreeDraw_local = (global::Windows.Win32.Graphics.Gdi.HBRUSH)hbrFlickerFreeDraw.DangerousGetHandle();
                }
                else
                {
                    // A null brush becomes a zero HBRUSH, so the icon is drawn straight into hdc
                    // without an offscreen buffer.
                    hbrFlickerFreeDraw_local = (global::Windows.Win32.Graphics.Gdi.HBRUSH)new global::System.IntPtr(0);
                }
                // Both raw values stay valid through this call, because their references are held
                // until the finally block runs.
                return DrawIconEx(hdc, xLeft, yTop, hIcon_local, cxWidth, cyWidth, istepIfAniCur, hbrFlickerFreeDraw_local, diFlags);
            }
            finally
            {
                if(hIcon_addRef)
                    hIcon.DangerousRelease();
                if(hbrFlickerFreeDraw_addRef)
                    hbrFlickerFreeDraw.DangerousRelease();
            }
        }
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL DrawIconEx(global::Windows.Win32.Graphics.Gdi.HDC hdc, int xLeft, int yTop, global::Windows.Win32.UI.WindowsAndMessaging.HICON hIcon, int cxWidth, int cyWidth, uint istepIfAniCur, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Graphics.Gdi.HBRUSH hbrFlickerFreeDraw, global::Windows.Win32.UI.WindowsAndMessaging.DI_FLAGS diFlags)
        {
            // FALSE with a captured last error marks a draw that failed.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = DrawIconExNative(hdc, xLeft, yTop, hIcon, cxWidth, cyWidth, istepIfAniCur, hbrFlickerFreeDraw, diFlags);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="SendInput (System.ReadOnlySpan&lt;Windows.Win32.UI.Input.KeyboardAndMouse.INPUT&gt;,System.Int32)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe uint SendInput(global::System.ReadOnlySpan<global::Windows.Win32.UI.Input.KeyboardAndMouse.INPUT> pInputs, int cbSize)
        {
            // An empty span pins to a null pointer with a count of 0.
            fixed (global::Windows.Win32.UI.Input.KeyboardAndMouse.INPUT* pInputs_local = &pInputs.GetPinnableReference())
            {
                // cInputs is the span length, while cbSize is still the caller's, normally the
                // size of one INPUT. Example: a key-down and key-up pair is a 2-element span; a
                // return of 2 means both were injected, and 0 means input was blocked, with the
                // reason in the captured error.
                return SendInput(unchecked((uint)pInputs.Length), pInputs_local, cbSize);
            }
        }

        /// <summary>
        /// Pointer form: pInputs must point to cInputs consecutive INPUT structures of cbSize bytes
        /// each.
        /// </summary>
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe uint SendInput(uint cInputs, global::Windows.Win32.UI.Input.KeyboardAndMouse.INPUT* pInputs, int cbSize)
        {
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = SendInputNative(cInputs, pInputs, cbSize);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="SetCursorPos"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL SetCursorPos(int X, int Y)
        {
            // FALSE with a captured last error marks a cursor move that failed.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = SetCursorPosNative(X, Y);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }
        /// <include file='PInvoke.XML' path='entry/members[@name="GetCursorPos (System.Out&lt;System.Drawing.Point&gt;)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.BOOL GetCursorPos(out global::System.Drawing.Point lpPoint)
        {
            // Pins the out Point so the coordinates are written directly into it.
            fixed (global::System.Drawing.Point* lpPoint_local = &lpPoint)
            {
                return GetCursorPos(lpPoint_local);
            }
        }
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.BOOL GetCursorPos(global::System.Drawing.Point* lpPoint)
        {
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = GetCursorPosNative(lpPoint);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="LoadCursor (string)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe DestroyCursorSafeHandle LoadCursor([global::System.Runtime.InteropServices.Optional] global::System.Runtime.InteropServices.SafeHandle hInstance, string lpCursorName)
        {
            bool hInstance_addRef = false;
            try
            {
                // A null name would pin to a null pointer. Predefined cursor IDs such as IDC_HAND
                // are not strings, so they go through the PCWSTR overload below instead.
                fixed (char* lpCursorName_local = lpCursorName)
                {
                    global::Windows.Win32.Foundation.HINSTANCE hInstance_local;
                    if(hInstance is not null)
                    {
                        hInstance.DangerousAddRef(ref hInstance_addRef);
                        hInstance_local = (global::Windows.Win32.Foundation.HINSTANCE)hInstance.DangerousGetHandle();
                    }
                    else
                    {
                        // A null instance becomes zero, which makes lpCursorName name a system
                        // cursor.
                        hInstance_local = (global::Windows.Win32.Foundation.HINSTANCE)new global::System.IntPtr(0);
                    }
                    // ownsHandle is false because a cursor from LoadCursor is shared and its user
                    // does not destroy it; disposing the wrapper leaves it alone.
                    var __result = new DestroyCursorSafeHandle(unchecked((nint)0), false);
                    // Calls the PCWSTR overload, which captures the last error. A zero handle in
                    // the wrapper means the cursor was not found.
                    global::System.Runtime.InteropServices.Marshal.InitHandle(__result, (nint)LoadCursor(hInstance_local, (global::Windows.Win32.Foundation.PCWSTR)lpCursorName_local).Value);
                    return __result;
                }
            }
            finally
            {
                if(hInstance_addRef)
                    hInstance.DangerousRelease();
            }
        }
        /// <include file='PInvoke.XML' path='entry/members[@name="LoadCursor (Windows.Win32.Foundation.PCWSTR)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR LoadCursor([global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HINSTANCE hInstance, global::Windows.Win32.Foundation.PCWSTR lpCursorName)
        {
            // Accepts integer resource IDs such as IDC_HAND as well as real string pointers; on
            // failure it returns a zero HCURSOR with the reason captured.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = LoadCursorNative(hInstance, lpCursorName);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }
        /// <summary>
        /// A resource ID carried in a pointer-typed value, the Win32 convention for integer
        /// resource names. It cannot be a const because pointer conversions are not constant
        /// expressions. Passing it with a zero instance to the PCWSTR LoadCursor overload gives the
        /// shared hand cursor.
        /// </summary>
        internal static unsafe readonly Windows.Win32.Foundation.PCWSTR IDC_HAND = (Windows.Win32.Foundation.PCWSTR)(char*)32649;

        /// <include file='PInvoke.XML' path='entry/members[@name="RegisterClassEx (System.Runtime.InteropServices.Marshalling.StringMarshalling.Utf16)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe ushort RegisterClassEx(in global::Windows.Win32.UI.WindowsAndMessaging.WNDCLASSEXW param0)
        {
            // Pins the caller's in structure, whose cbSize must hold the structure size.
            // lpfnWndProc must stay callable for as long as windows of the class exist.
            fixed(global::Windows.Win32.UI.WindowsAndMessaging.WNDCLASSEXW* param0_local = &param0)
            {
                return RegisterClassEx(param0_local);
            }
        }
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe ushort RegisterClassEx(global::Windows.Win32.UI.WindowsAndMessaging.WNDCLASSEXW* param0)
        {
            // An atom of 0 means failure. Registering a class name that already exists in the
            // process fails this way, with ERROR_CLASS_ALREADY_EXISTS in the captured error.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = RegisterClassExNative(param0);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="DestroyMenu"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL DestroyMenu(global::Windows.Win32.UI.WindowsAndMessaging.HMENU hMenu)
        {
            // A FALSE result comes with its reason captured here.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = DestroyMenuNative(hMenu);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="DestroyWindow"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL DestroyWindow(global::Windows.Win32.Foundation.HWND hWnd)
        {
            // Must run on the thread that created the window; a FALSE result with a captured error
            // reports failure.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = DestroyWindowNative(hWnd);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="UpdateLayeredWindow"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.BOOL UpdateLayeredWindow(global::Windows.Win32.Foundation.HWND hWnd, [global::System.Runtime.InteropServices.Optional] Windows.Win32.Graphics.Gdi.HDC hdcDst, [global::System.Runtime.InteropServices.Optional] global::System.Drawing.Point* pptDst, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.SIZE* psize, [global::System.Runtime.InteropServices.Optional] Windows.Win32.Graphics.Gdi.HDC hdcSrc, [global::System.Runtime.InteropServices.Optional] global::System.Drawing.Point* pptSrc, global::Windows.Win32.Foundation.COLORREF crKey, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Graphics.Gdi.BLENDFUNCTION* pblend, global::Windows.Win32.UI.WindowsAndMessaging.UPDATE_LAYERED_WINDOW_FLAGS dwFlags)
        {
            // Failure is a FALSE result with its reason captured. The call needs the window to
            // have the layered extended style.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = UpdateLayeredWindowNative(hWnd, hdcDst, pptDst, psize, hdcSrc, pptSrc, crKey, pblend, dwFlags);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }
        /// <include file='PInvoke.XML' path='entry/members[@name="CreateWindowEx (string,string)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.HWND CreateWindowEx(global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_EX_STYLE dwExStyle, [global::System.Runtime.InteropServices.Optional] string lpClassName, [global::System.Runtime.InteropServices.Optional] string lpWindowName, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, int X, int Y, int nWidth, int nHeight, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HWND hWndParent, [global::System.Runtime.InteropServices.Optional] global::System.Runtime.InteropServices.SafeHandle hMenu, [global::System.Runtime.InteropServices.Optional] global::System.Runtime.InteropServices.SafeHandle hInstance, [global::System.Runtime.InteropServices.Optional] void* lpParam)
        {
            bool hMenu_addRef = false;
            bool hInstance_addRef = false;
            try
            {
                // Null strings pin to null pointers, so a null class or title reaches the native
                // call as a null PCWSTR.
                fixed (char* lpWindowName_local = lpWindowName)
                fixed (char* lpClassName_local = lpClassName)
                {
                    global::Windows.Win32.UI.WindowsAndMessaging.HMENU hMenu_local;
                    // Both handle parameters are optional, so a null SafeHandle becomes a zero
                    // HMENU or HINSTANCE instead of throwing.
                    if(hMenu is not null)
                    {
                        hMenu.DangerousAddRef(ref hMenu_addRef);
                        hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)hMenu.DangerousGetHandle();
                    }
                    else
                    {
                        hMenu_local = (global::Windows.Win32.UI.WindowsAndMessaging.HMENU)new global::System.IntPtr(0);
                    }
                    global::Windows.Win32.Foundation.HINSTANCE hInstance_local;
                    if(hInstance is not null)
                    {
                        hInstance.DangerousAddRef(ref hInstance_addRef);
                        hInstance_local = (global::Windows.Win32.Foundation.HINSTANCE)hInstance.DangerousGetHandle();
                    }
                    else
                    {
                        hInstance_local = (global::Windows.Win32.Foundation.HINSTANCE)new global::System.IntPtr(0);
                    }
                    // Goes to the PCWSTR overload, so the last error of a failed creation is
                    // captured. The pinned strings and borrowed handles stay valid until this call
                    // returns.
                    return CreateWindowEx(dwExStyle, (global::Windows.Win32.Foundation.PCWSTR)lpClassName_local, (global::Windows.Win32.Foundation.PCWSTR)lpWindowName_local, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu_local, hInstance_local, lpParam);
                }
            }
            finally
            {
                if(hMenu_addRef)
                    hMenu.DangerousRelease();
                if(hInstance_addRef)
                    hInstance.DangerousRelease();
            }
        }
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe global::Windows.Win32.Foundation.HWND CreateWindowEx(global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_EX_STYLE dwExStyle, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.PCWSTR lpClassName, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.PCWSTR lpWindowName, global::Windows.Win32.UI.WindowsAndMessaging.WINDOW_STYLE dwStyle, int X, int Y, int nWidth, int nHeight, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HWND hWndParent, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.UI.WindowsAndMessaging.HMENU hMenu, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HINSTANCE hInstance, [global::System.Runtime.InteropServices.Optional] void* lpParam)
        {
            // A null HWND marks failure, with the reason in the captured last error.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = CreateWindowExNative(dwExStyle, lpClassName, lpWindowName, dwStyle, X, Y, nWidth, nHeight, hWndParent, hMenu, hInstance, lpParam);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="FindWindow (string,string)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.HWND FindWindow([global::System.Runtime.InteropServices.Optional] string lpClassName, [global::System.Runtime.InteropServices.Optional] string lpWindowName)
        {
            // Null strings become null pointers, which match any class or title.
            fixed (char* lpWindowName_local = lpWindowName)
            fixed (char* lpClassName_local = lpClassName)
            {
                return FindWindow((global::Windows.Win32.Foundation.PCWSTR)lpClassName_local, (global::Windows.Win32.Foundation.PCWSTR)lpWindowName_local);
            }
        }

        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.HWND FindWindow([global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.PCWSTR lpClassName, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.PCWSTR lpWindowName)
        {
            // A null result means no match or a failure. Because the error was cleared first, a
            // nonzero captured value can only come from this call.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = FindWindowNative(lpClassName, lpWindowName);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="FindWindowEx (string,string)"]/*' />
        [SupportedOSPlatform("windows5.0")]
        [OverloadResolutionPriority(1)]
        internal static unsafe global::Windows.Win32.Foundation.HWND FindWindowEx([global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HWND hWndParent, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HWND hWndChildAfter, [global::System.Runtime.InteropServices.Optional] string lpszClass, [global::System.Runtime.InteropServices.Optional] string lpszWindow)
        {
            // Null strings become null pointers and match any class or title.
            fixed (char* lpszWindow_local = lpszWindow)
            fixed (char* lpszClass_local = lpszClass)
            {
                return FindWindowEx(hWndParent, hWndChildAfter, (global::Windows.Win32.Foundation.PCWSTR)lpszClass_local, (global::Windows.Win32.Foundation.PCWSTR)lpszWindow_local);
            }
        }

        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.HWND FindWindowEx([global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HWND hWndParent, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HWND hWndChildAfter, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.PCWSTR lpszClass, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.PCWSTR lpszWindow)
        {
            // A null result ends a search loop that passes each match back as hWndChildAfter.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = FindWindowExNative(hWndParent, hWndChildAfter, lpszClass, lpszWindow);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="SetWindowPos"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL SetWindowPos(global::Windows.Win32.Foundation.HWND hWnd, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HWND hWndInsertAfter, int X, int Y, int cx, int cy, global::Windows.Win32.UI.WindowsAndMessaging.SET_WINDOW_POS_FLAGS uFlags)
        {
            // FALSE with a captured last error marks a move or resize that failed.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = SetWindowPosNative(hWnd, hWndInsertAfter, X, Y, cx, cy, uFlags);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="SetTimer"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static unsafe nuint SetTimer([global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HWND hWnd, nuint nIDEvent, uint uElapse, [global::System.Runtime.InteropServices.Optional] delegate* unmanaged[Stdcall]<Windows.Win32.Foundation.HWND, uint, nuint, uint, void> lpTimerFunc)
        {
            // A 0 result marks failure, with its reason captured. A nonzero result is the ID to
            // pass to KillTimer together with the same window.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = SetTimerNative(hWnd, nIDEvent, uElapse, lpTimerFunc);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="KillTimer"]/*' />
        [SupportedOSPlatform("windows5.0")]
        internal static global::Windows.Win32.Foundation.BOOL KillTimer([global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.HWND hWnd, nuint uIDEvent)
        {
            // FALSE with a captured last error means no timer matched that window and ID pair, or
            // the call failed.
            global::System.Runtime.InteropServices.Marshal.SetLastSystemError(0);
            var __result = KillTimerNative(hWnd, uIDEvent);
            global::System.Runtime.InteropServices.Marshal.SetLastPInvokeError(global::System.Runtime.InteropServices.Marshal.GetLastSystemError());
            return __result;
        }

        /// <summary>
        /// The uncompressed DIB format; with 32 bits per pixel each pixel is B, G, R and one unused
        /// (or alpha) byte.
        /// </summary>
        internal const uint BI_RGB = 0;

        /// <summary>
        /// A 32-bit BI_RGB DIB section of the given size; the negative height makes it top-down, so
        /// row 0 is the top row.
        /// </summary>
        internal static unsafe global::Windows.Win32.Graphics.Gdi.HBITMAP CreateTopDownDIBSection(global::Windows.Win32.Graphics.Gdi.HDC hdc, int width, int height, void** ppvBits)
        {
            // new zero-fills the header and colour table, so biSizeImage, the resolution fields
            // and the palette fields stay 0, which BI_RGB accepts.
            var info = new global::Windows.Win32.Graphics.Gdi.BITMAPINFO();
            // biSize tells GDI which header layout follows; here it is the 40-byte
            // BITMAPINFOHEADER.
            info.bmiHeader.biSize = (uint)Marshal.SizeOf<global::Windows.Win32.Graphics.Gdi.BITMAPINFOHEADER>();
            info.bmiHeader.biWidth = width;
            // Example: width 100 and height 50 give biHeight -50 and a 20000-byte buffer (100 × 4
            // × 50), and pixel (x, y) starts at byte (y × 100 + x) × 4. A negative height argument
            // would produce a bottom-up bitmap instead.
            info.bmiHeader.biHeight = -height;
            // GDI requires exactly one plane.
            info.bmiHeader.biPlanes = 1;
            // At 4 bytes per pixel every row is already a multiple of 4 bytes, so the stride is
            // width × 4 with no padding.
            info.bmiHeader.biBitCount = 32;
            info.bmiHeader.biCompression = BI_RGB;
            // A default hSection lets the system allocate the pixels, and the call goes through
            // the overload that captures the last error. The raw HBITMAP is not wrapped, so the
            // caller deletes it with DeleteObject once it is no longer selected into a device
            // context.
            return CreateDIBSection(hdc, &info, global::Windows.Win32.Graphics.Gdi.DIB_USAGE.DIB_RGB_COLORS, ppvBits, default, 0);
        }

        /// <include file='PInvoke.XML' path='entry/members[@name="WM_MOUSEACTIVATE"]/*' />
        internal const uint WM_MOUSEACTIVATE = 33;

        /// <include file='PInvoke.XML' path='entry/members[@name="MA_NOACTIVATE"]/*' />
        internal const uint MA_NOACTIVATE = 3;
        #endregion
    }
}
