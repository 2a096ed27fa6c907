using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Windows.Win32.Foundation;

/// <summary>
/// A COM status code. Negative values are failures; the explicit conversion from int keeps a raw
/// number from being taken for a status by accident.
/// </summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal readonly partial struct HRESULT : IEquatable<HRESULT>
{
    internal readonly int Value;

    internal HRESULT(int value) => this.Value = value;

    internal static readonly HRESULT S_OK = (HRESULT)0;

    internal static readonly HRESULT E_NOINTERFACE = (HRESULT)unchecked((int)0x80004002);

    public static implicit operator int(HRESULT value) => value.Value;

    public static explicit operator HRESULT(int value) => new HRESULT(value);

    public static bool operator ==(HRESULT left, HRESULT right) => left.Value == right.Value;

    public static bool operator !=(HRESULT left, HRESULT right) => !(left == right);

    public bool Equals(HRESULT other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HRESULT other && this.Equals(other);

    public override int GetHashCode() => this.Value.GetHashCode();

    public override string ToString() => $"0x{this.Value:X8}";

    internal bool Succeeded => this.Value >= 0;

    internal bool Failed => this.Value < 0;

    /// <summary>
    /// Throws the exception the runtime maps this code to; a success code passes through unchanged.
    /// </summary>
    internal HRESULT ThrowOnFailure(IntPtr errorInfo = default)
    {
        Marshal.ThrowExceptionForHR(this.Value, errorInfo);
        return this;
    }
}

/// <summary>A Win32 boolean: any nonzero value is true.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal readonly partial struct BOOL : IEquatable<BOOL>
{
    private readonly int value;

    internal int Value => this.value;

    internal BOOL(bool value) => this.value = value ? 1 : 0;

    internal BOOL(int value) => this.value = value;

    public static implicit operator bool(BOOL value) => value.Value != 0;

    public static implicit operator BOOL(bool value) => new BOOL(value);

    public static explicit operator BOOL(int value) => new BOOL(value);

    public static bool operator ==(BOOL left, BOOL right) => left.Value == right.Value;

    public static bool operator !=(BOOL left, BOOL right) => !(left == right);

    public bool Equals(BOOL other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is BOOL other && this.Equals(other);

    public override int GetHashCode() => this.Value.GetHashCode();
}

/// <summary>An OLE boolean: true is -1 (all bits set) and false is 0.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal readonly partial struct VARIANT_BOOL : IEquatable<VARIANT_BOOL>
{
    internal readonly short Value;

    internal VARIANT_BOOL(short value) => this.Value = value;

    internal static readonly VARIANT_BOOL VARIANT_TRUE = (VARIANT_BOOL)(-1);

    internal static readonly VARIANT_BOOL VARIANT_FALSE = (VARIANT_BOOL)0;

    public static implicit operator short(VARIANT_BOOL value) => value.Value;

    public static explicit operator VARIANT_BOOL(short value) => new VARIANT_BOOL(value);

    public static implicit operator bool(VARIANT_BOOL value) => value.Value != 0;

    public static implicit operator VARIANT_BOOL(bool value) => value ? VARIANT_TRUE : VARIANT_FALSE;

    public static bool operator ==(VARIANT_BOOL left, VARIANT_BOOL right) => left.Value == right.Value;

    public static bool operator !=(VARIANT_BOOL left, VARIANT_BOOL right) => !(left == right);

    public bool Equals(VARIANT_BOOL other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is VARIANT_BOOL other && this.Equals(other);

    public override int GetHashCode() => this.Value.GetHashCode();
}

/// <summary>
/// A length-prefixed COM string. The 32-bit byte count sits just before the first character, so
/// Length reads it from there; the memory belongs to whoever must call SysFreeString.
/// </summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct BSTR : IEquatable<BSTR>
{
    internal readonly char* Value;

    internal BSTR(char* value) => this.Value = value;

    public static implicit operator char*(BSTR value) => value.Value;

    public static explicit operator BSTR(char* value) => new BSTR(value);

    public static explicit operator BSTR(IntPtr value) => new BSTR((char*)value);

    public static bool operator ==(BSTR left, BSTR right) => left.Value == right.Value;

    public static bool operator !=(BSTR left, BSTR right) => !(left == right);

    public bool Equals(BSTR other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is BSTR other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();

    internal int Length => this.Value is null ? 0 : *(((int*)this.Value) - 1) / sizeof(char);

    public override string? ToString() => this.Value != null ? Marshal.PtrToStringBSTR(new IntPtr(this.Value)) : null;
}

/// <summary>A pointer to a null-terminated, writable UTF-16 string.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct PWSTR : IEquatable<PWSTR>
{
    internal readonly char* Value;

    internal PWSTR(char* value) => this.Value = value;

    public static implicit operator char*(PWSTR value) => value.Value;

    public static implicit operator PWSTR(char* value) => new PWSTR(value);

    public static implicit operator PCWSTR(PWSTR value) => new PCWSTR(value.Value);

    public static bool operator ==(PWSTR left, PWSTR right) => left.Value == right.Value;

    public static bool operator !=(PWSTR left, PWSTR right) => !(left == right);

    public bool Equals(PWSTR other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is PWSTR other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();

    /// <summary>Counts the characters up to, not including, the terminator; zero for a null pointer.</summary>
    internal int Length
    {
        get
        {
            char* p = this.Value;
            if (p is null)
            {
                return 0;
            }

            while (*p != '\0')
            {
                p++;
            }

            return checked((int)(p - this.Value));
        }
    }

    public override string? ToString() => this.Value is null ? null : new string(this.Value);
}

/// <summary>A pointer to a null-terminated, read-only UTF-16 string.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct PCWSTR : IEquatable<PCWSTR>
{
    internal readonly char* Value;

    internal PCWSTR(char* value) => this.Value = value;

    public static explicit operator char*(PCWSTR value) => value.Value;

    public static implicit operator PCWSTR(char* value) => new PCWSTR(value);

    public static bool operator ==(PCWSTR left, PCWSTR right) => left.Value == right.Value;

    public static bool operator !=(PCWSTR left, PCWSTR right) => !(left == right);

    public bool Equals(PCWSTR other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is PCWSTR other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();

    public override string? ToString() => this.Value is null ? null : new string(this.Value);
}

/// <summary>A pointer to a null-terminated 8-bit string.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct PSTR : IEquatable<PSTR>
{
    internal readonly byte* Value;

    internal PSTR(byte* value) => this.Value = value;

    public static implicit operator byte*(PSTR value) => value.Value;

    public static implicit operator PSTR(byte* value) => new PSTR(value);

    public bool Equals(PSTR other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is PSTR other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal readonly partial struct CHAR : IEquatable<CHAR>
{
    internal readonly byte Value;

    internal CHAR(byte value) => this.Value = value;

    public static implicit operator byte(CHAR value) => value.Value;

    public static explicit operator CHAR(byte value) => new CHAR(value);

    public bool Equals(CHAR other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is CHAR other && this.Equals(other);

    public override int GetHashCode() => this.Value.GetHashCode();
}

/// <summary>A window handle. HWND_TOPMOST is the insert-after marker that places a window above all non-topmost ones.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HWND : IEquatable<HWND>
{
    internal readonly void* Value;

    internal HWND(void* value) => this.Value = value;

    internal HWND(IntPtr value) : this((void*)value)
    {
    }

    internal static HWND Null => default;

    internal static readonly HWND HWND_TOPMOST = (HWND)new IntPtr(-1);

    internal bool IsNull => Value == default;

    public static implicit operator void*(HWND value) => value.Value;

    public static explicit operator HWND(void* value) => new HWND(value);

    public static implicit operator IntPtr(HWND value) => new IntPtr(value.Value);

    public static explicit operator HWND(IntPtr value) => new HWND((void*)value);

    public static bool operator ==(HWND left, HWND right) => left.Value == right.Value;

    public static bool operator !=(HWND left, HWND right) => !(left == right);

    public bool Equals(HWND other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HWND other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();

    public override string ToString() => $"0x{(nuint)this.Value:x}";
}

/// <summary>A kernel object handle; zero and -1 both mean no handle, depending on the function.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HANDLE : IEquatable<HANDLE>
{
    internal readonly void* Value;

    internal HANDLE(void* value) => this.Value = value;

    internal HANDLE(IntPtr value) : this((void*)value)
    {
    }

    internal static HANDLE Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HANDLE value) => value.Value;

    public static explicit operator HANDLE(void* value) => new HANDLE(value);

    public static implicit operator IntPtr(HANDLE value) => new IntPtr(value.Value);

    public static explicit operator HANDLE(IntPtr value) => new HANDLE((void*)value);

    public static bool operator ==(HANDLE left, HANDLE right) => left.Value == right.Value;

    public static bool operator !=(HANDLE left, HANDLE right) => !(left == right);

    public bool Equals(HANDLE other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HANDLE other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

/// <summary>The base address of a loaded module, as passed to window-class and window creation.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HINSTANCE : IEquatable<HINSTANCE>
{
    internal readonly void* Value;

    internal HINSTANCE(void* value) => this.Value = value;

    internal static HINSTANCE Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HINSTANCE value) => value.Value;

    public static explicit operator HINSTANCE(void* value) => new HINSTANCE(value);

    public static implicit operator IntPtr(HINSTANCE value) => new IntPtr(value.Value);

    public static explicit operator HINSTANCE(IntPtr value) => new HINSTANCE((void*)value);

    public bool Equals(HINSTANCE other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HINSTANCE other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

/// <summary>A module handle; the same value as the module's HINSTANCE.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HMODULE : IEquatable<HMODULE>
{
    internal readonly void* Value;

    internal HMODULE(void* value) => this.Value = value;

    internal static HMODULE Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HMODULE value) => value.Value;

    public static explicit operator HMODULE(void* value) => new HMODULE(value);

    public static implicit operator IntPtr(HMODULE value) => new IntPtr(value.Value);

    public static explicit operator HMODULE(IntPtr value) => new HMODULE((void*)value);

    public static implicit operator HINSTANCE(HMODULE value) => new HINSTANCE(value.Value);

    public bool Equals(HMODULE other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HMODULE other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}

[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal readonly partial struct LPARAM : IEquatable<LPARAM>
{
    internal readonly nint Value;

    internal LPARAM(nint value) => this.Value = value;

    public static implicit operator nint(LPARAM value) => value.Value;

    public static implicit operator LPARAM(nint value) => new LPARAM(value);

    public bool Equals(LPARAM other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is LPARAM other && this.Equals(other);

    public override int GetHashCode() => this.Value.GetHashCode();
}

[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal readonly partial struct WPARAM : IEquatable<WPARAM>
{
    internal readonly nuint Value;

    internal WPARAM(nuint value) => this.Value = value;

    public static implicit operator nuint(WPARAM value) => value.Value;

    public static implicit operator WPARAM(nuint value) => new WPARAM(value);

    public bool Equals(WPARAM other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is WPARAM other && this.Equals(other);

    public override int GetHashCode() => this.Value.GetHashCode();
}

[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal readonly partial struct LRESULT : IEquatable<LRESULT>
{
    internal readonly nint Value;

    internal LRESULT(nint value) => this.Value = value;

    public static implicit operator nint(LRESULT value) => value.Value;

    public static explicit operator LRESULT(nint value) => new LRESULT(value);

    public bool Equals(LRESULT other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is LRESULT other && this.Equals(other);

    public override int GetHashCode() => this.Value.GetHashCode();
}

/// <summary>A color as 0x00BBGGRR.</summary>
[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal readonly partial struct COLORREF : IEquatable<COLORREF>
{
    internal readonly uint Value;

    internal COLORREF(uint value) => this.Value = value;

    public static implicit operator uint(COLORREF value) => value.Value;

    public static explicit operator COLORREF(uint value) => new COLORREF(value);

    public bool Equals(COLORREF other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is COLORREF other && this.Equals(other);

    public override int GetHashCode() => this.Value.GetHashCode();
}

/// <summary>Edges in pixels; right and bottom lie just outside the rectangle.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct RECT
{
    internal int left;
    internal int top;
    internal int right;
    internal int bottom;

    internal RECT(int left, int top, int right, int bottom)
    {
        this.left = left;
        this.top = top;
        this.right = right;
        this.bottom = bottom;
    }
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct SIZE
{
    internal int cx;
    internal int cy;

    internal SIZE(int cx, int cy)
    {
        this.cx = cx;
        this.cy = cy;
    }
}

/// <summary>The 16-byte OLE decimal that shares the VARIANT's storage.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct DECIMAL
{
    internal ushort wReserved;
    internal byte scale;
    internal byte sign;
    internal uint Hi32;
    internal ulong Lo64;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum WIN32_ERROR : uint
{
    ERROR_SUCCESS = 0U,
    APPMODEL_ERROR_NO_APPLICATION = 15703U,
}
