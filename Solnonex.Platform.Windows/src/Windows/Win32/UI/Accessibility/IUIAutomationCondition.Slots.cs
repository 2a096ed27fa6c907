using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;

namespace Windows.Win32.UI.Accessibility;

// The calls through lpVtbl: each slot index is the Vtbl field's number minus one.

internal partial struct IUIAutomationCondition
{
    /// <summary>
    /// Slot 0. The HRESULT is returned unthrown; on success ppvObject holds a new reference the
    /// caller must release.
    /// </summary>
    internal unsafe Windows.Win32.Foundation.HRESULT QueryInterface(global::System.Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationCondition*, global::System.Guid*, void**, Windows.Win32.Foundation.HRESULT>)lpVtbl[0])((IUIAutomationCondition*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }

    /// <summary>
    /// Slot 2 is Release_3. The returned count is the new reference count; this pointer must not be
    /// used after its own last release.
    /// </summary>
    internal unsafe uint Release()
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationCondition*, uint>)lpVtbl[2])((IUIAutomationCondition*)Unsafe.AsPointer(ref this));
    }
}
