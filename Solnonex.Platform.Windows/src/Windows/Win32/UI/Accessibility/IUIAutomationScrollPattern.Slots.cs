using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;

namespace Windows.Win32.UI.Accessibility;

// The calls through lpVtbl: each slot index is the Vtbl field's number minus one.

internal partial struct IUIAutomationScrollPattern
{
    internal unsafe HRESULT QueryInterface(Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, Guid*, void**, HRESULT>)lpVtbl[0])((IUIAutomationScrollPattern*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }

    /// <summary>
    /// Slot 2. Call this once for each pattern pointer obtained from the element.
    /// </summary>
    internal unsafe uint Release()
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, uint>)lpVtbl[2])((IUIAutomationScrollPattern*)Unsafe.AsPointer(ref this));
    }

    /// <summary>
    /// Slot 10. A failing HRESULT throws instead of yielding FALSE.
    /// </summary>
    internal unsafe BOOL CurrentVerticallyScrollable
    {
        get
        {
            BOOL __result;
            ((delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, BOOL*, HRESULT>)lpVtbl[10])((IUIAutomationScrollPattern*)Unsafe.AsPointer(ref this), &__result).ThrowOnFailure();
            return __result;
        }
    }

    /// <summary>
    /// Slot 6. It comes before the slot-10 flag in the native layout even though it is declared
    /// after it here. A failed read throws.
    /// </summary>
    internal unsafe double CurrentVerticalScrollPercent
    {
        get
        {
            double __result;
            ((delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, double*, HRESULT>)lpVtbl[6])((IUIAutomationScrollPattern*)Unsafe.AsPointer(ref this), &__result).ThrowOnFailure();
            return __result;
        }
    }
}
