using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Windows.Win32.UI.Accessibility;

// The calls through lpVtbl: each slot index is the Vtbl field's number minus one.

internal partial struct IUIAutomationCacheRequest
{
    internal unsafe Windows.Win32.Foundation.HRESULT QueryInterface(global::System.Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, global::System.Guid*, void**, Windows.Win32.Foundation.HRESULT>)lpVtbl[0])((IUIAutomationCacheRequest*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }
}
