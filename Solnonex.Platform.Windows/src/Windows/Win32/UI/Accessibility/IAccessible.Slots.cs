using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;
using Windows.Win32.System.Com;
using Windows.Win32.System.Variant;
using System;

namespace Windows.Win32.UI.Accessibility;

// The calls through lpVtbl: each slot index is the Vtbl field's number minus one.

internal partial struct IAccessible
{
    /// <summary>
    /// The HRESULT is returned rather than thrown, and ppvObject is only set on success.
    /// </summary>
    internal unsafe HRESULT QueryInterface(Guid* riid, void** ppvObject)
    {
        return ((delegate* unmanaged[Stdcall]<IAccessible*, Guid*, void**, HRESULT>)lpVtbl[0])((IAccessible*)Unsafe.AsPointer(ref this), riid, ppvObject);
    }

    internal unsafe void GetTypeInfoCount(uint* pctinfo)
    {
        ((delegate* unmanaged[Stdcall]<IAccessible*, uint*, HRESULT>)lpVtbl[3])((IAccessible*)Unsafe.AsPointer(ref this), pctinfo).ThrowOnFailure();
    }

    /// <summary>
    /// riid must be IID_NULL, since IDispatch reserves it.
    /// </summary>
    internal unsafe void GetIDsOfNames(Guid* riid, PWSTR* rgszNames, uint cNames, uint lcid, int* rgDispId)
    {
        ((delegate* unmanaged[Stdcall]<IAccessible*, Guid*, PWSTR*, uint, uint, int*, HRESULT>)lpVtbl[5])((IAccessible*)Unsafe.AsPointer(ref this), riid, rgszNames, cNames, lcid, rgDispId).ThrowOnFailure();
    }

    internal unsafe void Invoke(int dispIdMember, Guid* riid, uint lcid, DISPATCH_FLAGS wFlags, DISPPARAMS* pDispParams, VARIANT* pVarResult, EXCEPINFO* pExcepInfo, uint* puArgErr)
    {
        ((delegate* unmanaged[Stdcall]<IAccessible*, int, Guid*, uint, DISPATCH_FLAGS, DISPPARAMS*, VARIANT*, EXCEPINFO*, uint*, HRESULT>)lpVtbl[6])((IAccessible*)Unsafe.AsPointer(ref this), dispIdMember, riid, lcid, wFlags, pDispParams, pVarResult, pExcepInfo, puArgErr).ThrowOnFailure();
    }

    /// <summary>
    /// varChild travels by value, and VT_I4 0 (CHILDID_SELF) means the object itself rather than a
    /// child.
    /// </summary>
    internal unsafe void accLocation(int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight, VARIANT varChild)
    {
        ((delegate* unmanaged[Stdcall]<IAccessible*, int*, int*, int*, int*, VARIANT, HRESULT>)lpVtbl[22])((IAccessible*)Unsafe.AsPointer(ref this), pxLeft, pyTop, pcxWidth, pcyHeight, varChild).ThrowOnFailure();
    }

    /// <summary>
    /// szName stays owned by the caller, who frees it after the call.
    /// </summary>
    internal unsafe void put_accName(VARIANT varChild, BSTR szName)
    {
        ((delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, BSTR, HRESULT>)lpVtbl[26])((IAccessible*)Unsafe.AsPointer(ref this), varChild, szName).ThrowOnFailure();
    }

    internal unsafe void put_accValue(VARIANT varChild, BSTR szValue)
    {
        ((delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, BSTR, HRESULT>)lpVtbl[27])((IAccessible*)Unsafe.AsPointer(ref this), varChild, szValue).ThrowOnFailure();
    }

    /// <summary>
    /// The native method gives the help context through its last out argument, which is returned
    /// here; the caller frees pszHelpFile.
    /// </summary>
    internal unsafe int get_accHelpTopic(BSTR* pszHelpFile, VARIANT varChild)
    {
        // The callee writes this only on success; on failure ThrowOnFailure throws before it is
        // read.
        int __retVal;
        ((delegate* unmanaged[Stdcall]<IAccessible*, BSTR*, VARIANT, int*, HRESULT>)lpVtbl[16])((IAccessible*)Unsafe.AsPointer(ref this), pszHelpFile, varChild, &__retVal).ThrowOnFailure();
        return __retVal;
    }
}
