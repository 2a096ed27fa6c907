using System;
using System.Buffers;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;
using Windows.Win32.System.Variant;

namespace Windows.Win32.System.Com;

// The calls through lpVtbl: each slot index is the Vtbl field's number minus one.

internal partial struct ITypeInfo
{
    /// <summary>
    /// A missing interface is an ordinary answer, so the HRESULT is returned instead of thrown.
    /// ppvObject is only usable when the call succeeds.
    /// </summary>
    internal unsafe HRESULT QueryInterface(Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<ITypeInfo*, Guid*, void**, HRESULT>)lpVtbl[0])((ITypeInfo*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }

    /// <summary>
    /// The TYPEATTR stays owned by this type info and must go back through ReleaseTypeAttr, never
    /// another free.
    /// </summary>
    internal unsafe void GetTypeAttr(TYPEATTR** ppTypeAttr)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, TYPEATTR**, HRESULT>)lpVtbl[3])((ITypeInfo*)Unsafe.AsPointer(ref this), ppTypeAttr).ThrowOnFailure();
    }

    /// <summary>
    /// index runs from 0 to cFuncs - 1 of the TYPEATTR; anything else fails and throws. Hand the
    /// result back through ReleaseFuncDesc.
    /// </summary>
    internal unsafe void GetFuncDesc(uint index, FUNCDESC** ppFuncDesc)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, uint, FUNCDESC**, HRESULT>)lpVtbl[5])((ITypeInfo*)Unsafe.AsPointer(ref this), index, ppFuncDesc).ThrowOnFailure();
    }

    /// <summary>
    /// index runs from 0 to cVars - 1; release the result with ReleaseVarDesc.
    /// </summary>
    internal unsafe void GetVarDesc(uint index, VARDESC** ppVarDesc)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, uint, VARDESC**, HRESULT>)lpVtbl[6])((ITypeInfo*)Unsafe.AsPointer(ref this), index, ppVarDesc).ThrowOnFailure();
    }

    /// <summary>
    /// The first name is the member's and the rest are its parameters'. pcNames receives how many
    /// of the cMaxNames slots were filled, and the caller frees each BSTR.
    /// </summary>
    internal unsafe void GetNames(int memid, BSTR* rgBstrNames, uint cMaxNames, uint* pcNames)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, int, BSTR*, uint, uint*, HRESULT>)lpVtbl[7])((ITypeInfo*)Unsafe.AsPointer(ref this), memid, rgBstrNames, cMaxNames, pcNames).ThrowOnFailure();
    }

    internal unsafe void GetRefTypeOfImplType(uint index, uint* pRefType)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, uint, uint*, HRESULT>)lpVtbl[8])((ITypeInfo*)Unsafe.AsPointer(ref this), index, pRefType).ThrowOnFailure();
    }

    internal unsafe void GetImplTypeFlags(uint index, IMPLTYPEFLAGS* pImplTypeFlags)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, uint, IMPLTYPEFLAGS*, HRESULT>)lpVtbl[9])((ITypeInfo*)Unsafe.AsPointer(ref this), index, pImplTypeFlags).ThrowOnFailure();
    }

    internal unsafe void GetIDsOfNames(PWSTR* rgszNames, uint cNames, int* pMemId)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, PWSTR*, uint, int*, HRESULT>)lpVtbl[10])((ITypeInfo*)Unsafe.AsPointer(ref this), rgszNames, cNames, pMemId).ThrowOnFailure();
    }

    internal unsafe void Invoke(void* pvInstance, int memid, DISPATCH_FLAGS wFlags, DISPPARAMS* pDispParams, VARIANT* pVarResult, EXCEPINFO* pExcepInfo, uint* puArgErr)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, void*, int, DISPATCH_FLAGS, DISPPARAMS*, VARIANT*, EXCEPINFO*, uint*, HRESULT>)lpVtbl[11])((ITypeInfo*)Unsafe.AsPointer(ref this), pvInstance, memid, wFlags, pDispParams, pVarResult, pExcepInfo, puArgErr).ThrowOnFailure();
    }

    /// <summary>
    /// memid -1 asks about the type itself, and each BSTR the callee fills belongs to the caller.
    /// </summary>
    internal unsafe void GetDocumentation(int memid, BSTR* pBstrName, BSTR* pBstrDocString, uint* pdwHelpContext, BSTR* pBstrHelpFile)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, int, BSTR*, BSTR*, uint*, BSTR*, HRESULT>)lpVtbl[12])((ITypeInfo*)Unsafe.AsPointer(ref this), memid, pBstrName, pBstrDocString, pdwHelpContext, pBstrHelpFile).ThrowOnFailure();
    }

    internal unsafe void GetDllEntry(int memid, INVOKEKIND invKind, BSTR* pBstrDllName, BSTR* pBstrName, ushort* pwOrdinal)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, int, INVOKEKIND, BSTR*, BSTR*, ushort*, HRESULT>)lpVtbl[13])((ITypeInfo*)Unsafe.AsPointer(ref this), memid, invKind, pBstrDllName, pBstrName, pwOrdinal).ThrowOnFailure();
    }

    internal unsafe void AddressOfMember(int memid, INVOKEKIND invKind, void** ppv)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, int, INVOKEKIND, void**, HRESULT>)lpVtbl[15])((ITypeInfo*)Unsafe.AsPointer(ref this), memid, invKind, ppv).ThrowOnFailure();
    }

    internal unsafe void CreateInstance(IUnknown* pUnkOuter, Guid* riid, void** ppvObj)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, IUnknown*, Guid*, void**, HRESULT>)lpVtbl[16])((ITypeInfo*)Unsafe.AsPointer(ref this), pUnkOuter, riid, ppvObj).ThrowOnFailure();
    }

    internal unsafe void GetMops(int memid, BSTR* pBstrMops)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, int, BSTR*, HRESULT>)lpVtbl[17])((ITypeInfo*)Unsafe.AsPointer(ref this), memid, pBstrMops).ThrowOnFailure();
    }

    /// <summary>
    /// The caller releases the returned ITypeLib.
    /// </summary>
    internal unsafe void GetContainingTypeLib(ITypeLib** ppTLib, uint* pIndex)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, ITypeLib**, uint*, HRESULT>)lpVtbl[18])((ITypeInfo*)Unsafe.AsPointer(ref this), ppTLib, pIndex).ThrowOnFailure();
    }

    /// <summary>
    /// These three native methods return void, so there is no HRESULT to check; the pointer must
    /// come from the matching Get call on this same type info.
    /// </summary>
    internal unsafe void ReleaseTypeAttr(TYPEATTR* pTypeAttr)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, TYPEATTR*, void>)lpVtbl[19])((ITypeInfo*)Unsafe.AsPointer(ref this), pTypeAttr);
    }

    internal unsafe void ReleaseFuncDesc(FUNCDESC* pFuncDesc)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, FUNCDESC*, void>)lpVtbl[20])((ITypeInfo*)Unsafe.AsPointer(ref this), pFuncDesc);
    }

    internal unsafe void ReleaseVarDesc(VARDESC* pVarDesc)
    {
        ((delegate* unmanaged[Stdcall]<ITypeInfo*, VARDESC*, void>)lpVtbl[21])((ITypeInfo*)Unsafe.AsPointer(ref this), pVarDesc);
    }
}
