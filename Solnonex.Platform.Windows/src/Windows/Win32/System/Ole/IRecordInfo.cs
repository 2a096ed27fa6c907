using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

namespace Windows.Win32.System.Ole;

/// <summary>Only held in a VARIANT record here; no method of it is called.</summary>
[Guid("0000002F-0000-0000-C000-000000000046")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct IRecordInfo : IComIID
{
    private unsafe void** lpVtbl;

    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0x0000002F, 0x0000, 0x0000, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46);
}
