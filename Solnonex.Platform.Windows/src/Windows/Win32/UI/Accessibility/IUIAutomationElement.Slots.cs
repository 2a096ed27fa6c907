using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Windows.Win32.Foundation;
using Windows.Win32.System.Com;
using Windows.Win32.System.Variant;
using Windows.Win32.UI.Accessibility;

namespace Windows.Win32.UI.Accessibility;

// The calls through lpVtbl: each slot index is the Vtbl field's number minus one.

internal partial struct IUIAutomationElement
{
    internal unsafe HRESULT QueryInterface(Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationElement*, Guid*, void**, HRESULT>)lpVtbl[0])((IUIAutomationElement*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }

    internal unsafe uint Release()
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomationElement*, uint>)lpVtbl[2])((IUIAutomationElement*)Unsafe.AsPointer(ref this));
    }

    /// <summary>
    /// Slot 6. A failing HRESULT throws; on success the caller owns the returned array and must
    /// Release it.
    /// </summary>
    internal unsafe IUIAutomationElementArray* FindAll(TreeScope scope, IUIAutomationCondition* condition)
    {
        IUIAutomationElementArray* __retVal;
        ((delegate* unmanaged[Stdcall]<IUIAutomationElement*, TreeScope, IUIAutomationCondition*, IUIAutomationElementArray**, HRESULT>)lpVtbl[6])((IUIAutomationElement*)Unsafe.AsPointer(ref this), scope, condition, &__retVal).ThrowOnFailure();
        return __retVal;
    }

    /// <summary>
    /// Slot 16 follows the two "As" variants at 14 and 15. Slot numbers follow the native layout,
    /// not the order of methods in this file.
    /// </summary>
    internal unsafe IUnknown* GetCurrentPattern(UIA_PATTERN_ID patternId)
    {
        IUnknown* __retVal;
        ((delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PATTERN_ID, IUnknown**, HRESULT>)lpVtbl[16])((IUIAutomationElement*)Unsafe.AsPointer(ref this), patternId, &__retVal).ThrowOnFailure();
        return __retVal;
    }

    /// <summary>
    /// Slot 14 queries the live element; slot 15 below reads what a cache request stored. Swapping
    /// the two indices would silently read the wrong source.
    /// </summary>
    internal unsafe void* GetCurrentPatternAs(UIA_PATTERN_ID patternId, Guid* riid)
    {
        void* __retVal;
        ((delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PATTERN_ID, Guid*, void**, HRESULT>)lpVtbl[14])((IUIAutomationElement*)Unsafe.AsPointer(ref this), patternId, riid, &__retVal).ThrowOnFailure();
        return __retVal;
    }

    internal unsafe void* GetCachedPatternAs(UIA_PATTERN_ID patternId, Guid* riid)
    {
        void* __retVal;
        ((delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PATTERN_ID, Guid*, void**, HRESULT>)lpVtbl[15])((IUIAutomationElement*)Unsafe.AsPointer(ref this), patternId, riid, &__retVal).ThrowOnFailure();
        return __retVal;
    }

    /// <summary>
    /// Slot 84. Only the HRESULT is checked. The BOOL result and the point written through
    /// clickable are separate outputs, so a call that does not throw has not necessarily found a
    /// point.
    /// </summary>
    internal unsafe BOOL GetClickablePoint(Point* clickable)
    {
        BOOL __retVal;
        ((delegate* unmanaged[Stdcall]<IUIAutomationElement*, Point*, BOOL*, HRESULT>)lpVtbl[84])((IUIAutomationElement*)Unsafe.AsPointer(ref this), clickable, &__retVal).ThrowOnFailure();
        return __retVal;
    }

    /// <summary>
    /// Slot 43. The RECT is filled by the callee; a failing HRESULT throws before the uninitialised
    /// local is returned.
    /// </summary>
    internal unsafe RECT CurrentBoundingRectangle
    {
        get
        {
            RECT __result;
            ((delegate* unmanaged[Stdcall]<IUIAutomationElement*, RECT*, HRESULT>)lpVtbl[43])((IUIAutomationElement*)Unsafe.AsPointer(ref this), &__result).ThrowOnFailure();
            return __result;
        }
    }
}
