using System.Diagnostics.CodeAnalysis;
using Windows.Win32.Foundation;
using Windows.Win32.System.Variant;
using System.Runtime.CompilerServices;

namespace Windows.Win32.UI.Accessibility;

// The calls through lpVtbl: each slot index is the Vtbl field's number minus one.

internal partial struct IUIAutomationEventHandler
{
    /// <summary>
    /// Slot 0 for each handler below. QueryInterface hands back its HRESULT instead of throwing, so
    /// callers must test it.
    /// </summary>
    internal unsafe HRESULT QueryInterface(global::System.Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationEventHandler*, global::System.Guid*, void**, HRESULT>)lpVtbl[0])((IUIAutomationEventHandler*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }
}

internal partial struct IUIAutomationFocusChangedEventHandler
{
    internal unsafe HRESULT QueryInterface(global::System.Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationFocusChangedEventHandler*, global::System.Guid*, void**, HRESULT>)lpVtbl[0])((IUIAutomationFocusChangedEventHandler*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }
}

internal partial struct IUIAutomationPropertyChangedEventHandler
{
    internal unsafe HRESULT QueryInterface(global::System.Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationPropertyChangedEventHandler*, global::System.Guid*, void**, HRESULT>)lpVtbl[0])((IUIAutomationPropertyChangedEventHandler*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }
}

internal partial struct IUIAutomationElementArray
{
    internal unsafe HRESULT QueryInterface(global::System.Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationElementArray*, global::System.Guid*, void**, HRESULT>)lpVtbl[0])((IUIAutomationElementArray*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }

    /// <summary>
    /// Slot 2. Release the array once, after its elements have been taken out with GetElement.
    /// </summary>
    internal unsafe uint Release()
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationElementArray*, uint>)lpVtbl[2])((IUIAutomationElementArray*)Unsafe.AsPointer(ref this));
    }

    /// <summary>
    /// Slot 3. A failing HRESULT throws; zero is a valid length and means no element matched.
    /// </summary>
    internal unsafe int Length
    {
        get
        {
            int __result;
            ((delegate* unmanaged[Stdcall]<IUIAutomationElementArray*, int*, HRESULT>)lpVtbl[3])((IUIAutomationElementArray*)Unsafe.AsPointer(ref this), &__result).ThrowOnFailure();
            return __result;
        }
    }

    /// <summary>
    /// Slot 4. The index is not range-checked here; valid indices are 0 to Length minus one. A
    /// failing HRESULT throws. On success the caller owns the returned element and must Release it.
    /// </summary>
    internal unsafe IUIAutomationElement* GetElement(int index)
    {
        IUIAutomationElement* __retVal;
        ((delegate* unmanaged[Stdcall]<IUIAutomationElementArray*, int, IUIAutomationElement**, HRESULT>)lpVtbl[4])((IUIAutomationElementArray*)Unsafe.AsPointer(ref this), index, &__retVal).ThrowOnFailure();
        return __retVal;
    }
}

internal partial struct IUIAutomationProxyFactory
{
    internal unsafe HRESULT QueryInterface(global::System.Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationProxyFactory*, global::System.Guid*, void**, HRESULT>)lpVtbl[0])((IUIAutomationProxyFactory*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }
}
