using System.CodeDom.Compiler;
using System.Diagnostics;

namespace Windows.Win32.System.Registry;

[DebuggerDisplay("{Value}")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe readonly partial struct HKEY : IEquatable<HKEY>
{
    internal readonly void* Value;

    internal HKEY(void* value) => this.Value = value;

    internal static HKEY Null => default;

    internal bool IsNull => Value == default;

    public static implicit operator void*(HKEY value) => value.Value;

    public static explicit operator HKEY(void* value) => new HKEY(value);

    public static implicit operator IntPtr(HKEY value) => new IntPtr(value.Value);

    public static explicit operator HKEY(IntPtr value) => new HKEY((void*)value);

    public bool Equals(HKEY other) => this.Value == other.Value;

    public override bool Equals(object? obj) => obj is HKEY other && this.Equals(other);

    public override int GetHashCode() => ((nint)this.Value).GetHashCode();
}
