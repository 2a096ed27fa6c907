using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;
using System.Runtime.CompilerServices;

namespace Windows.Win32.System.Com;

// The calls through lpVtbl: each slot index is the Vtbl field's number minus one.

internal partial struct IUnknown
{
    internal unsafe HRESULT QueryInterface(Guid* riid, void** ppvObject)
    {
        // Run this only on the struct at the native interface address, never a copy, because that
        // address is passed as the COM this pointer.
        return ((delegate* unmanaged[Stdcall]<IUnknown*, Guid*, void**, HRESULT>)lpVtbl[0])((IUnknown*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }

    internal unsafe uint Release()
    {
        // Slot 2 is Release_3. AddRef in slot 1 has no wrapper here.
        return ((delegate* unmanaged[Stdcall]<IUnknown*, uint>)lpVtbl[2])((IUnknown*)Unsafe.AsPointer(ref this));
    }
}

internal partial struct ITypeLib
{
    internal unsafe HRESULT QueryInterface(Guid* riid, void** ppvObject)
    {
        // The HRESULT comes back unchecked, unlike the other ITypeLib calls, so the caller must
        // test it.
        return ((delegate* unmanaged[Stdcall]<ITypeLib*, Guid*, void**, HRESULT>)lpVtbl[0])((ITypeLib*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }

    /// <summary>
    /// Slot 5 is GetTypeInfoType_6. Slots 3 and 4 have no wrapper here.
    /// </summary>
    internal unsafe void GetTypeInfoType(uint index, TYPEKIND* pTKind)
    {
        ((delegate* unmanaged[Stdcall]<ITypeLib*, uint, TYPEKIND*, HRESULT>)lpVtbl[5])((ITypeLib*)Unsafe.AsPointer(ref this), index, pTKind).ThrowOnFailure();
    }

    internal unsafe void GetTypeInfoOfGuid(Guid* guid, ITypeInfo** ppTinfo)
    {
        ((delegate* unmanaged[Stdcall]<ITypeLib*, Guid*, ITypeInfo**, HRESULT>)lpVtbl[6])((ITypeLib*)Unsafe.AsPointer(ref this), guid, ppTinfo).ThrowOnFailure();
    }

    internal unsafe void GetLibAttr(TLIBATTR** ppTLibAttr)
    {
        ((delegate* unmanaged[Stdcall]<ITypeLib*, TLIBATTR**, HRESULT>)lpVtbl[7])((ITypeLib*)Unsafe.AsPointer(ref this), ppTLibAttr).ThrowOnFailure();
    }

    /// <summary>
    /// Slot 9 is GetDocumentation_10. GetTypeComp in slot 8 is skipped.
    /// </summary>
    internal unsafe void GetDocumentation(int index, BSTR* pBstrName, BSTR* pBstrDocString, uint* pdwHelpContext, BSTR* pBstrHelpFile)
    {
        ((delegate* unmanaged[Stdcall]<ITypeLib*, int, BSTR*, BSTR*, uint*, BSTR*, HRESULT>)lpVtbl[9])((ITypeLib*)Unsafe.AsPointer(ref this), index, pBstrName, pBstrDocString, pdwHelpContext, pBstrHelpFile).ThrowOnFailure();
    }

    internal unsafe void IsName(PWSTR szNameBuf, uint lHashVal, BOOL* pfName)
    {
        ((delegate* unmanaged[Stdcall]<ITypeLib*, PWSTR, uint, BOOL*, HRESULT>)lpVtbl[10])((ITypeLib*)Unsafe.AsPointer(ref this), szNameBuf, lHashVal, pfName).ThrowOnFailure();
    }

    internal unsafe void FindName(PWSTR szNameBuf, uint lHashVal, ITypeInfo** ppTInfo, int* rgMemId, ushort* pcFound)
    {
        ((delegate* unmanaged[Stdcall]<ITypeLib*, PWSTR, uint, ITypeInfo**, int*, ushort*, HRESULT>)lpVtbl[11])((ITypeLib*)Unsafe.AsPointer(ref this), szNameBuf, lHashVal, ppTInfo, rgMemId, pcFound).ThrowOnFailure();
    }

    /// <summary>
    /// This slot returns void, so there is no HRESULT to check.
    /// </summary>
    internal unsafe void ReleaseTLibAttr(Windows.Win32.System.Com.TLIBATTR* pTLibAttr)
    {
        ((delegate* unmanaged[Stdcall]<ITypeLib*, Windows.Win32.System.Com.TLIBATTR*, void>)lpVtbl[12])((ITypeLib*)Unsafe.AsPointer(ref this), pTLibAttr);
    }
}
