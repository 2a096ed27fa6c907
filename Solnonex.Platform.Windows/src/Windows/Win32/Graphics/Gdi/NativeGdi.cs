using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Windows.Win32.Graphics.Gdi;

/// <summary>A device context handle.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HDC : IEquatable<HDC>
{
    internal readonly void* Value;

    internal HDC(void* value) => this.Value = value;

    internal static HDC Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HDC value) => value.Value;

    public static explicit operator HDC(void* value) => new HDC(value);

    public static implicit operator IntPtr(HDC value) => new IntPtr(value.Value);

    public static explicit operator HDC(IntPtr value) => new HDC((void*)value);

    public static bool operator ==(HDC left, HDC right) => left.Value == right.Value;

    public static bool operator !=(HDC left, HDC right) => !(left == right);

    public bool Equals(HDC other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HDC other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

/// <summary>Any GDI object that SelectObject and DeleteObject take.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HGDIOBJ : IEquatable<HGDIOBJ>
{
    internal readonly void* Value;

    internal HGDIOBJ(void* value) => this.Value = value;

    internal static HGDIOBJ Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HGDIOBJ value) => value.Value;

    public static explicit operator HGDIOBJ(void* value) => new HGDIOBJ(value);

    public static implicit operator IntPtr(HGDIOBJ value) => new IntPtr(value.Value);

    public static explicit operator HGDIOBJ(IntPtr value) => new HGDIOBJ((void*)value);

    public static bool operator ==(HGDIOBJ left, HGDIOBJ right) => left.Value == right.Value;

    public static bool operator !=(HGDIOBJ left, HGDIOBJ right) => !(left == right);

    public bool Equals(HGDIOBJ other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HGDIOBJ other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HBITMAP : IEquatable<HBITMAP>
{
    internal readonly void* Value;

    internal HBITMAP(void* value) => this.Value = value;

    internal static HBITMAP Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HBITMAP value) => value.Value;

    public static explicit operator HBITMAP(void* value) => new HBITMAP(value);

    public static implicit operator IntPtr(HBITMAP value) => new IntPtr(value.Value);

    public static explicit operator HBITMAP(IntPtr value) => new HBITMAP((void*)value);

    public static implicit operator HGDIOBJ(HBITMAP value) => new HGDIOBJ(value.Value);

    public static bool operator ==(HBITMAP left, HBITMAP right) => left.Value == right.Value;

    public static bool operator !=(HBITMAP left, HBITMAP right) => !(left == right);

    public bool Equals(HBITMAP other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HBITMAP other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HBRUSH : IEquatable<HBRUSH>
{
    internal readonly void* Value;

    internal HBRUSH(void* value) => this.Value = value;

    internal static HBRUSH Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HBRUSH value) => value.Value;

    public static explicit operator HBRUSH(void* value) => new HBRUSH(value);

    public static implicit operator IntPtr(HBRUSH value) => new IntPtr(value.Value);

    public static explicit operator HBRUSH(IntPtr value) => new HBRUSH((void*)value);

    public static implicit operator HGDIOBJ(HBRUSH value) => new HGDIOBJ(value.Value);

    public static bool operator ==(HBRUSH left, HBRUSH right) => left.Value == right.Value;

    public static bool operator !=(HBRUSH left, HBRUSH right) => !(left == right);

    public bool Equals(HBRUSH other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HBRUSH other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

/// <summary>A display monitor handle, valid while the monitor stays attached.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HMONITOR : IEquatable<HMONITOR>
{
    internal readonly void* Value;

    internal HMONITOR(void* value) => this.Value = value;

    internal static HMONITOR Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HMONITOR value) => value.Value;

    public static explicit operator HMONITOR(void* value) => new HMONITOR(value);

    public static implicit operator IntPtr(HMONITOR value) => new IntPtr(value.Value);

    public static explicit operator HMONITOR(IntPtr value) => new HMONITOR((void*)value);

    public static bool operator ==(HMONITOR left, HMONITOR right) => left.Value == right.Value;

    public static bool operator !=(HMONITOR left, HMONITOR right) => !(left == right);

    public bool Equals(HMONITOR other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HMONITOR other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

/// <summary>cbSize must be set to the struct size before GetMonitorInfo fills the rest.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct MONITORINFO
{
    internal uint cbSize;
    internal global::Windows.Win32.Foundation.RECT rcMonitor;
    internal global::Windows.Win32.Foundation.RECT rcWork;
    internal uint dwFlags;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum MONITOR_FROM_FLAGS : uint
{
    MONITOR_DEFAULTTONULL = 0U,
    MONITOR_DEFAULTTOPRIMARY = 1U,
    MONITOR_DEFAULTTONEAREST = 2U,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct BITMAPINFOHEADER
{
    internal uint biSize;
    internal int biWidth;
    /// <summary>Negative for a top-down bitmap, whose first row is the top one.</summary>
    internal int biHeight;
    internal ushort biPlanes;
    internal ushort biBitCount;
    internal uint biCompression;
    internal uint biSizeImage;
    internal int biXPelsPerMeter;
    internal int biYPelsPerMeter;
    internal uint biClrUsed;
    internal uint biClrImportant;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct RGBQUAD
{
    internal byte rgbBlue;
    internal byte rgbGreen;
    internal byte rgbRed;
    internal byte rgbReserved;
}

/// <summary>
/// The color table is declared with one entry, as in the native header; a 32-bit BI_RGB bitmap
/// uses none of it.
/// </summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct BITMAPINFO
{
    internal BITMAPINFOHEADER bmiHeader;
    internal RGBQUAD bmiColors;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum DIB_USAGE : uint
{
    DIB_RGB_COLORS = 0U,
    DIB_PAL_COLORS = 1U,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum ROP_CODE : uint
{
    SRCCOPY = 13369376U,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum GET_DEVICE_CAPS_INDEX : uint
{
    LOGPIXELSX = 88U,
    LOGPIXELSY = 90U,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct BLENDFUNCTION
{
    internal byte BlendOp;
    internal byte BlendFlags;
    internal byte SourceConstantAlpha;
    internal byte AlphaFormat;
}
