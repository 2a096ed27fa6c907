using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Windows.Win32.UI.Accessibility;

// The calls through lpVtbl: each slot index is the Vtbl field's number minus one.

internal partial struct IUIAutomationProxyFactoryEntry
{
    internal unsafe Foundation.HRESULT QueryInterface(Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Guid*, void**, Foundation.HRESULT>)lpVtbl[0])((IUIAutomationProxyFactoryEntry*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }

    /// <summary>
    /// Slot 9. The string crosses as a raw pointer, so its buffer must stay alive until the call
    /// returns. A failing HRESULT throws.
    /// </summary>
    internal unsafe void put_ClassName(Foundation.PCWSTR className)
    {
        ((delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.PCWSTR, Foundation.HRESULT>)lpVtbl[9])((IUIAutomationProxyFactoryEntry*)Unsafe.AsPointer(ref this), className).ThrowOnFailure();
    }

    /// <summary>
    /// Slot 10. It has the same pointer-lifetime rule and throw-on-failure as put_ClassName.
    /// </summary>
    internal unsafe void put_ImageName(Foundation.PCWSTR imageName)
    {
        ((delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.PCWSTR, Foundation.HRESULT>)lpVtbl[10])((IUIAutomationProxyFactoryEntry*)Unsafe.AsPointer(ref this), imageName).ThrowOnFailure();
    }
}
