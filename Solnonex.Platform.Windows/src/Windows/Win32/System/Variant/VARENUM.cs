using System.CodeDom.Compiler;

namespace Windows.Win32.System.Variant;

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum VARENUM : ushort
{
    VT_EMPTY = 0,
    /// <summary>The value is a VARIANT_BOOL in boolVal.</summary>
    VT_BOOL = 11,
}
