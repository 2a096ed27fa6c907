using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Windows.Win32.UI.Accessibility;

// Converted from Microsoft CsWin32 generated Win32 interop

[Guid("352FFBA8-0973-437C-A61F-F64CAFD81DF9")]
[SupportedOSPlatform("windows6.1")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct IUIAutomationCondition : IVTable<IUIAutomationCondition, IUIAutomationCondition.Vtbl>, IVTable, IComIID
{
    private void** lpVtbl;

    internal unsafe struct Vtbl
    {
        internal delegate* unmanaged[Stdcall]<IUIAutomationCondition*, global::System.Guid*, void**, Windows.Win32.Foundation.HRESULT> QueryInterface_1;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCondition*, uint> AddRef_2;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCondition*, uint> Release_3;
    }

    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0x352FFBA8, 0x0973, 0x437C, 0xA6, 0x1F, 0xF6, 0x4C, 0xAF, 0xD8, 0x1D, 0xF9);

    internal unsafe Windows.Win32.Foundation.HRESULT QueryInterface<T>(out T* ppvObject) where T : unmanaged
    {
        var iid = typeof(T).GUID;
        void* result;
        var hr = QueryInterface(&iid, &result);
        ppvObject = (T*)result;
        return hr;
    }

    public static void PopulateVTable(Vtbl* vtable)
    {
    }
}
