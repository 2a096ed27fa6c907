using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Windows.Win32.UI.WindowsAndMessaging;

[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HMENU : IEquatable<HMENU>
{
    internal readonly void* Value;

    internal HMENU(void* value) => this.Value = value;

    internal static HMENU Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HMENU value) => value.Value;

    public static explicit operator HMENU(void* value) => new HMENU(value);

    public static implicit operator IntPtr(HMENU value) => new IntPtr(value.Value);

    public static explicit operator HMENU(IntPtr value) => new HMENU((void*)value);

    public static bool operator ==(HMENU left, HMENU right) => left.Value == right.Value;

    public static bool operator !=(HMENU left, HMENU right) => !(left == right);

    public bool Equals(HMENU other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HMENU other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HICON : IEquatable<HICON>
{
    internal readonly void* Value;

    internal HICON(void* value) => this.Value = value;

    internal static HICON Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HICON value) => value.Value;

    public static explicit operator HICON(void* value) => new HICON(value);

    public static implicit operator IntPtr(HICON value) => new IntPtr(value.Value);

    public static explicit operator HICON(IntPtr value) => new HICON((void*)value);

    public static bool operator ==(HICON left, HICON right) => left.Value == right.Value;

    public static bool operator !=(HICON left, HICON right) => !(left == right);

    public bool Equals(HICON other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HICON other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

/// <summary>Cursors are icons to GDI, so a cursor handle passes wherever an icon is taken.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HCURSOR : IEquatable<HCURSOR>
{
    internal readonly void* Value;

    internal HCURSOR(void* value) => this.Value = value;

    internal static HCURSOR Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HCURSOR value) => value.Value;

    public static explicit operator HCURSOR(void* value) => new HCURSOR(value);

    public static implicit operator IntPtr(HCURSOR value) => new IntPtr(value.Value);

    public static explicit operator HCURSOR(IntPtr value) => new HCURSOR((void*)value);

    public static implicit operator HICON(HCURSOR value) => new HICON(value.Value);

    public static bool operator ==(HCURSOR left, HCURSOR right) => left.Value == right.Value;

    public static bool operator !=(HCURSOR left, HCURSOR right) => !(left == right);

    public bool Equals(HCURSOR other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HCURSOR other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum WINDOW_EX_STYLE : uint
{
    WS_EX_TOPMOST = 8U,
    /// <summary>Together with WS_EX_LAYERED, mouse hits fall through to the windows beneath.</summary>
    WS_EX_TRANSPARENT = 32U,
    WS_EX_TOOLWINDOW = 128U,
    WS_EX_LAYERED = 524288U,
    WS_EX_NOACTIVATE = 134217728U,
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum WINDOW_STYLE : uint
{
    WS_POPUP = 2147483648U,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum SHOW_WINDOW_CMD : int
{
    SW_SHOWNOACTIVATE = 4,
    SW_RESTORE = 9,
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum SET_WINDOW_POS_FLAGS : uint
{
    SWP_NOSIZE = 1U,
    SWP_NOMOVE = 2U,
    SWP_NOACTIVATE = 16U,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum UPDATE_LAYERED_WINDOW_FLAGS : uint
{
    ULW_ALPHA = 2U,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum GET_WINDOW_CMD : uint
{
    GW_OWNER = 4U,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum WINDOW_LONG_PTR_INDEX : int
{
    GWL_EXSTYLE = -20,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum SYSTEM_METRICS_INDEX : int
{
    SM_CXSCREEN = 0,
    SM_CYSCREEN = 1,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum SYSTEM_PARAMETERS_INFO_ACTION : uint
{
    /// <summary>Fills a RECT with the primary monitor's area outside the taskbar.</summary>
    SPI_GETWORKAREA = 48U,
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum SYSTEM_PARAMETERS_INFO_UPDATE_FLAGS : uint
{
    SPIF_UPDATEINIFILE = 1U,
    SPIF_SENDCHANGE = 2U,
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum CURSORINFO_FLAGS : uint
{
    CURSOR_SHOWING = 1U,
}

/// <summary>cbSize must be set to the struct size before GetCursorInfo fills the rest.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct CURSORINFO
{
    internal uint cbSize;
    internal CURSORINFO_FLAGS flags;
    internal HCURSOR hCursor;
    internal global::System.Drawing.Point ptScreenPos;
}

/// <summary>Both bitmaps belong to the caller of GetIconInfo, which must delete them.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct ICONINFO
{
    internal global::Windows.Win32.Foundation.BOOL fIcon;
    internal uint xHotspot;
    internal uint yHotspot;
    internal global::Windows.Win32.Graphics.Gdi.HBITMAP hbmMask;
    internal global::Windows.Win32.Graphics.Gdi.HBITMAP hbmColor;
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum DI_FLAGS : uint
{
    DI_NORMAL = 3U,
    DI_DEFAULTSIZE = 8U,
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum WNDCLASS_STYLES : uint
{
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct WNDCLASSEXW
{
    internal uint cbSize;
    internal WNDCLASS_STYLES style;
    internal delegate* unmanaged[Stdcall]<global::Windows.Win32.Foundation.HWND, uint, global::Windows.Win32.Foundation.WPARAM, global::Windows.Win32.Foundation.LPARAM, global::Windows.Win32.Foundation.LRESULT> lpfnWndProc;
    internal int cbClsExtra;
    internal int cbWndExtra;
    internal global::Windows.Win32.Foundation.HINSTANCE hInstance;
    internal HICON hIcon;
    internal HCURSOR hCursor;
    internal global::Windows.Win32.Graphics.Gdi.HBRUSH hbrBackground;
    internal global::Windows.Win32.Foundation.PCWSTR lpszMenuName;
    internal global::Windows.Win32.Foundation.PCWSTR lpszClassName;
    internal HICON hIconSm;
}
