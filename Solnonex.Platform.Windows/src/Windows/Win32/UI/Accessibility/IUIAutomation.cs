using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Windows.Win32.Foundation;
using Windows.Win32.System.Com;
using Windows.Win32.System.Variant;

namespace Windows.Win32.UI.Accessibility;

/// <summary>
/// The UI Automation client entry object. Only the slots the scroll probe calls are bound: after
/// the three IUnknown slots come CompareElements, CompareRuntimeIds, GetRootElement and then
/// ElementFromHandle (slot 6); CreatePropertyCondition follows the cache-request and true/false
/// condition factories at slot 23.
/// </summary>
[Guid("30CBE57D-D9D0-452A-AB13-7AC5AC4825EE")]
[SupportedOSPlatform("windows6.1")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct IUIAutomation : IComIID
{
    private void** lpVtbl;

    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0x30CBE57D, 0xD9D0, 0x452A, 0xAB, 0x13, 0x7A, 0xC5, 0xAC, 0x48, 0x25, 0xEE);

    internal uint Release()
    {
        return ((delegate* unmanaged[Stdcall]<IUIAutomation*, uint>)lpVtbl[2])((IUIAutomation*)Unsafe.AsPointer(ref this));
    }

    /// <summary>The caller owns the returned element and must release it.</summary>
    internal IUIAutomationElement* ElementFromHandle(HWND hwnd)
    {
        IUIAutomationElement* __retVal;
        ((delegate* unmanaged[Stdcall]<IUIAutomation*, HWND, IUIAutomationElement**, HRESULT>)lpVtbl[6])((IUIAutomation*)Unsafe.AsPointer(ref this), hwnd, &__retVal).ThrowOnFailure();
        return __retVal;
    }

    /// <summary>The caller owns the returned condition and must release it.</summary>
    internal IUIAutomationCondition* CreatePropertyCondition(UIA_PROPERTY_ID propertyId, VARIANT value)
    {
        IUIAutomationCondition* __retVal;
        ((delegate* unmanaged[Stdcall]<IUIAutomation*, UIA_PROPERTY_ID, VARIANT, IUIAutomationCondition**, HRESULT>)lpVtbl[23])((IUIAutomation*)Unsafe.AsPointer(ref this), propertyId, value, &__retVal).ThrowOnFailure();
        return __retVal;
    }
}

/// <summary>The in-process UI Automation client object that hands out IUIAutomation.</summary>
[Guid("FF48DBA4-60EF-4201-AA87-54103EEF594E")]
[SupportedOSPlatform("windows6.1")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct CUIAutomation
{
    internal static readonly global::System.Guid CLSID_Guid = new global::System.Guid(0xFF48DBA4, 0x60EF, 0x4201, 0xAA, 0x87, 0x54, 0x10, 0x3E, 0xEF, 0x59, 0x4E);

    /// <summary>The interface asked for is T's own; the result must be checked before the pointer is used.</summary>
    internal static unsafe HRESULT CreateInstance<T>(out T* ppv)
        where T : unmanaged
    {
        return PInvoke.CoCreateInstance(CLSID_Guid, null, CLSCTX.CLSCTX_INPROC_SERVER, out ppv);
    }
}
