using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;

namespace Windows.Win32.System.Com;

[StructLayout(LayoutKind.Sequential)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe struct SAFEARRAY
{
    internal ushort cDims;

    internal ADVANCED_FEATURE_FLAGS fFeatures;

    internal uint cbElements;

    internal uint cLocks;

    internal void* pvData;

    internal VariableLengthInlineArray<SAFEARRAYBOUND> rgsabound;

    internal static int SizeOf(int count)
    {
        int size = sizeof(SAFEARRAY);

        if (count > 1)
        {
            size += checked((count - 1) * sizeof(SAFEARRAYBOUND));
        }
        else if (count < 0)
        {
            throw new ArgumentOutOfRangeException();
        }

        return size;
    }
}

[Guid("00000000-0000-0000-C000-000000000046")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct IUnknown : IComIID
{
    internal static readonly Guid IID_Guid = new Guid(0U, (ushort)0, (ushort)0, (byte)192, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)70);

    private unsafe void** lpVtbl;

    /// <inheritdoc cref="IUnknown.QueryInterface(Guid*, void**)" />
    internal unsafe global::Windows.Win32.Foundation.HRESULT QueryInterface<T>(out T* ppvObject)
        where T : unmanaged
    {
        global::System.Guid piid = typeof(T).GUID;
        void* local_ppvObject;
        global::Windows.Win32.Foundation.HRESULT __result = QueryInterface(&piid, &local_ppvObject);
        ppvObject = (T*)local_ppvObject;
        return __result;
    }

    internal struct Vtbl
    {
        internal unsafe delegate* unmanaged[Stdcall]<IUnknown*, Guid*, void**, HRESULT> QueryInterface_1;

        internal unsafe delegate* unmanaged[Stdcall]<IUnknown*, uint> AddRef_2;

        internal unsafe delegate* unmanaged[Stdcall]<IUnknown*, uint> Release_3;
    }
}

[Guid("00020402-0000-0000-C000-000000000046")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct ITypeLib : IVTable<ITypeLib, ITypeLib.Vtbl>, IComIID
{
    internal static readonly Guid IID_Guid = new Guid(132098U, (ushort)0, (ushort)0, (byte)192, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)70);

    private unsafe void** lpVtbl;

    /// <inheritdoc cref="IUnknown.QueryInterface(Guid*, void**)" />
    internal unsafe global::Windows.Win32.Foundation.HRESULT QueryInterface<T>(out T* ppvObject)
        where T : unmanaged
    {
        global::System.Guid piid = typeof(T).GUID;
        void* local_ppvObject;
        global::Windows.Win32.Foundation.HRESULT __result = QueryInterface(&piid, &local_ppvObject);
        ppvObject = (T*)local_ppvObject;
        return __result;
    }

    /// <inheritdoc cref="Windows.Win32.System.Com.ITypeLib.Interface.GetTypeInfoCount" />
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe uint GetTypeInfoCount(ITypeLib* pThis)
    {
        try
        {
            global::Windows.Win32.Foundation.HRESULT local_hr = ComHelpers.UnwrapCCW(pThis, out global::Windows.Win32.System.Com.ITypeLib.Interface local_obj);
            local_hr.ThrowOnFailure();
            return local_obj.GetTypeInfoCount();
        }
        catch (global::System.Exception e)
        {
            global::System.Environment.FailFast("COM object threw an exception from a non-HRESULT returning method.", e);
            throw;
        }
    }

    /// <inheritdoc cref="Windows.Win32.System.Com.ITypeLib.Interface.GetTypeInfo(uint, ITypeInfo**)" />
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe global::Windows.Win32.Foundation.HRESULT GetTypeInfo(ITypeLib* pThis, uint index, ITypeInfo** ppTInfo)
    {
        try
        {
            global::Windows.Win32.Foundation.HRESULT local_hr = ComHelpers.UnwrapCCW(pThis, out global::Windows.Win32.System.Com.ITypeLib.Interface local_obj);
            if (local_hr.Failed)
            {
                return local_hr;
            }

            return local_obj.GetTypeInfo(index, ppTInfo);
        }
        catch (global::System.Exception e)
        {
            return (global::Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    /// <inheritdoc cref="Windows.Win32.System.Com.ITypeLib.Interface.GetTypeInfoType(uint, Windows.Win32.System.Com.TYPEKIND*)" />
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal unsafe void GetTypeInfoType(uint index, out TYPEKIND pTKind)
    {
        fixed (TYPEKIND* pTKindLocal = &pTKind)
        {
            this.GetTypeInfoType(index, pTKindLocal);
        }
    }

    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe global::Windows.Win32.Foundation.HRESULT GetTypeInfoType(ITypeLib* pThis, uint index, TYPEKIND* pTKind)
    {
        try
        {
            global::Windows.Win32.Foundation.HRESULT local_hr = ComHelpers.UnwrapCCW(pThis, out global::Windows.Win32.System.Com.ITypeLib.Interface local_obj);
            if (local_hr.Failed)
            {
                return local_hr;
            }

            return local_obj.GetTypeInfoType(index, pTKind);
        }
        catch (global::System.Exception e)
        {
            return (global::Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    /// <inheritdoc cref="Windows.Win32.System.Com.ITypeLib.Interface.GetTypeInfoOfGuid(Guid*, ITypeInfo**)" />
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal unsafe void GetTypeInfoOfGuid(in global::System.Guid guid, ITypeInfo** ppTinfo)
    {
        fixed (global::System.Guid* guidLocal = &guid)
        {
            this.GetTypeInfoOfGuid(guidLocal, ppTinfo);
        }
    }

    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe global::Windows.Win32.Foundation.HRESULT GetTypeInfoOfGuid(ITypeLib* pThis, global::System.Guid* guid, ITypeInfo** ppTinfo)
    {
        try
        {
            global::Windows.Win32.Foundation.HRESULT local_hr = ComHelpers.UnwrapCCW(pThis, out global::Windows.Win32.System.Com.ITypeLib.Interface local_obj);
            if (local_hr.Failed)
            {
                return local_hr;
            }

            return local_obj.GetTypeInfoOfGuid(guid, ppTinfo);
        }
        catch (global::System.Exception e)
        {
            return (global::Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    /// <inheritdoc cref="Windows.Win32.System.Com.ITypeLib.Interface.GetLibAttr(Windows.Win32.System.Com.TLIBATTR**)" />
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal unsafe void GetLibAttr(out TLIBATTR* ppTLibAttr)
    {
        fixed (TLIBATTR** ppTLibAttrLocal = &ppTLibAttr)
        {
            this.GetLibAttr(ppTLibAttrLocal);
        }
    }

    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe global::Windows.Win32.Foundation.HRESULT GetLibAttr(ITypeLib* pThis, TLIBATTR** ppTLibAttr)
    {
        try
        {
            global::Windows.Win32.Foundation.HRESULT local_hr = ComHelpers.UnwrapCCW(pThis, out global::Windows.Win32.System.Com.ITypeLib.Interface local_obj);
            if (local_hr.Failed)
            {
                return local_hr;
            }

            return local_obj.GetLibAttr(ppTLibAttr);
        }
        catch (global::System.Exception e)
        {
            return (global::Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe global::Windows.Win32.Foundation.HRESULT GetTypeComp(ITypeLib* pThis, ITypeComp** ppTComp)
    {
        try
        {
            global::Windows.Win32.Foundation.HRESULT local_hr = ComHelpers.UnwrapCCW(pThis, out global::Windows.Win32.System.Com.ITypeLib.Interface local_obj);
            if (local_hr.Failed)
            {
                return local_hr;
            }

            return local_obj.GetTypeComp(ppTComp);
        }
        catch (global::System.Exception e)
        {
            return (global::Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    /// <inheritdoc cref="Windows.Win32.System.Com.ITypeLib.Interface.GetDocumentation(int, Windows.Win32.Foundation.BSTR*, Windows.Win32.Foundation.BSTR*, uint*, Windows.Win32.Foundation.BSTR*)" />
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal unsafe void GetDocumentation(int index, out SysFreeStringSafeHandle pBstrName, out SysFreeStringSafeHandle pBstrDocString, out uint pdwHelpContext, out SysFreeStringSafeHandle pBstrHelpFile)
    {
        fixed (uint* pdwHelpContextLocal = &pdwHelpContext)
        {
            pBstrName = new SysFreeStringSafeHandle((nint)0, true);
            pBstrDocString = new SysFreeStringSafeHandle((nint)0, true);
            pBstrHelpFile = new SysFreeStringSafeHandle((nint)0, true);
            global::Windows.Win32.Foundation.BSTR pBstrNameLocal;
            global::Windows.Win32.Foundation.BSTR pBstrDocStringLocal;
            global::Windows.Win32.Foundation.BSTR pBstrHelpFileLocal;
            this.GetDocumentation(index, &pBstrNameLocal, &pBstrDocStringLocal, pdwHelpContextLocal, &pBstrHelpFileLocal);
            global::System.Runtime.InteropServices.Marshal.InitHandle(pBstrName, (nint)pBstrNameLocal.Value);
            global::System.Runtime.InteropServices.Marshal.InitHandle(pBstrDocString, (nint)pBstrDocStringLocal.Value);
            global::System.Runtime.InteropServices.Marshal.InitHandle(pBstrHelpFile, (nint)pBstrHelpFileLocal.Value);
        }
    }

    /// <inheritdoc cref="Windows.Win32.System.Com.ITypeLib.Interface.GetDocumentation(int, Windows.Win32.Foundation.BSTR*, Windows.Win32.Foundation.BSTR*, uint*, Windows.Win32.Foundation.BSTR*)" />
    internal unsafe void GetDocumentation(int index, out uint pdwHelpContext)
    {
        fixed (uint* pdwHelpContextLocal = &pdwHelpContext)
        {
            this.GetDocumentation(index, null, null, pdwHelpContextLocal, null);
        }
    }

    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe global::Windows.Win32.Foundation.HRESULT GetDocumentation(ITypeLib* pThis, int index, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.BSTR* pBstrName, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.BSTR* pBstrDocString, uint* pdwHelpContext, [global::System.Runtime.InteropServices.Optional] global::Windows.Win32.Foundation.BSTR* pBstrHelpFile)
    {
        try
        {
            global::Windows.Win32.Foundation.HRESULT local_hr = ComHelpers.UnwrapCCW(pThis, out global::Windows.Win32.System.Com.ITypeLib.Interface local_obj);
            if (local_hr.Failed)
            {
                return local_hr;
            }

            return local_obj.GetDocumentation(index, pBstrName, pBstrDocString, pdwHelpContext, pBstrHelpFile);
        }
        catch (global::System.Exception e)
        {
            return (global::Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    /// <inheritdoc cref="Windows.Win32.System.Com.ITypeLib.Interface.IsName(PWSTR, uint, BOOL*)" />
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal unsafe void IsName(ref global::System.Span<char> szNameBuf, uint lHashVal, out global::Windows.Win32.Foundation.BOOL pfName)
    {
        if (szNameBuf != null && global::System.MemoryExtensions.LastIndexOf(szNameBuf, '\0') == -1)
        {
            throw new global::System.ArgumentException("Required null terminator missing.", "szNameBuf");
        }

        fixed (global::Windows.Win32.Foundation.BOOL* pfNameLocal = &pfName)
        {
            fixed (char* _szNameBuf_ = &szNameBuf.GetPinnableReference())
            {
                global::Windows.Win32.Foundation.PWSTR szNameBuflocal = _szNameBuf_;
                this.IsName(szNameBuflocal, lHashVal, pfNameLocal);
                szNameBuf = szNameBuf[..szNameBuflocal.Length];
            }
        }
    }

    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe global::Windows.Win32.Foundation.HRESULT IsName(ITypeLib* pThis, global::Windows.Win32.Foundation.PWSTR szNameBuf, uint lHashVal, global::Windows.Win32.Foundation.BOOL* pfName)
    {
        try
        {
            global::Windows.Win32.Foundation.HRESULT local_hr = ComHelpers.UnwrapCCW(pThis, out global::Windows.Win32.System.Com.ITypeLib.Interface local_obj);
            if (local_hr.Failed)
            {
                return local_hr;
            }

            return local_obj.IsName(szNameBuf, lHashVal, pfName);
        }
        catch (global::System.Exception e)
        {
            return (global::Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    /// <inheritdoc cref="Windows.Win32.System.Com.ITypeLib.Interface.FindName(PWSTR, uint, ITypeInfo**, int*, ushort*)" />
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal unsafe void FindName(ref global::System.Span<char> szNameBuf, uint lHashVal, ITypeInfo** ppTInfo, global::System.Span<int> rgMemId, ref ushort pcFound)
    {
        if (szNameBuf != null && global::System.MemoryExtensions.LastIndexOf(szNameBuf, '\0') == -1)
        {
            throw new global::System.ArgumentException("Required null terminator missing.", "szNameBuf");
        }

        fixed (ushort* pcFoundLocal = &pcFound)
        {
            fixed (int* _rgMemId_ = &rgMemId.GetPinnableReference())
            {
                fixed (char* _szNameBuf_ = &szNameBuf.GetPinnableReference())
                {
                    global::Windows.Win32.Foundation.PWSTR szNameBuflocal = _szNameBuf_;
                    this.FindName(szNameBuflocal, lHashVal, ppTInfo, _rgMemId_, pcFoundLocal);
                    szNameBuf = szNameBuf[..szNameBuflocal.Length];
                }
            }
        }
    }

    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe global::Windows.Win32.Foundation.HRESULT FindName(ITypeLib* pThis, global::Windows.Win32.Foundation.PWSTR szNameBuf, uint lHashVal, ITypeInfo** ppTInfo, int* rgMemId, ushort* pcFound)
    {
        try
        {
            global::Windows.Win32.Foundation.HRESULT local_hr = ComHelpers.UnwrapCCW(pThis, out global::Windows.Win32.System.Com.ITypeLib.Interface local_obj);
            if (local_hr.Failed)
            {
                return local_hr;
            }

            return local_obj.FindName(szNameBuf, lHashVal, ppTInfo, rgMemId, pcFound);
        }
        catch (global::System.Exception e)
        {
            return (global::Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    /// <inheritdoc cref="Windows.Win32.System.Com.ITypeLib.Interface.ReleaseTLibAttr(Windows.Win32.System.Com.TLIBATTR*)" />
    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal unsafe void ReleaseTLibAttr(in TLIBATTR pTLibAttr)
    {
        fixed (TLIBATTR* pTLibAttrLocal = &pTLibAttr)
        {
            this.ReleaseTLibAttr(pTLibAttrLocal);
        }
    }

    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe void ReleaseTLibAttr(ITypeLib* pThis, TLIBATTR* pTLibAttr)
    {
        try
        {
            global::Windows.Win32.Foundation.HRESULT local_hr = ComHelpers.UnwrapCCW(pThis, out global::Windows.Win32.System.Com.ITypeLib.Interface local_obj);
            local_hr.ThrowOnFailure();
            local_obj.ReleaseTLibAttr(pTLibAttr);
        }
        catch (global::System.Exception e)
        {
            global::System.Environment.FailFast("COM object threw an exception from a non-HRESULT returning method.", e);
            throw;
        }
    }

    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.Guid("00020402-0000-0000-C000-000000000046")]
    [global::System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface Interface
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        uint GetTypeInfoCount();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT GetTypeInfo(uint index, ITypeInfo** ppTInfo);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT GetTypeInfoType(uint index, TYPEKIND* pTKind);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT GetTypeInfoOfGuid(global::System.Guid* guid, ITypeInfo** ppTinfo);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT GetLibAttr(TLIBATTR** ppTLibAttr);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT GetTypeComp(ITypeComp** ppTComp);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT GetDocumentation(int index, [global::System.Runtime.InteropServices.Optional] BSTR* pBstrName, [global::System.Runtime.InteropServices.Optional] BSTR* pBstrDocString, uint* pdwHelpContext, [global::System.Runtime.InteropServices.Optional] BSTR* pBstrHelpFile);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT IsName(PWSTR szNameBuf, uint lHashVal, BOOL* pfName);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT FindName(PWSTR szNameBuf, uint lHashVal, ITypeInfo** ppTInfo, int* rgMemId, ushort* pcFound);

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe void ReleaseTLibAttr(TLIBATTR* pTLibAttr);
    }

    internal struct Vtbl
    {
        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, Guid*, void**, HRESULT> QueryInterface_1;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, uint> AddRef_2;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, uint> Release_3;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, uint> GetTypeInfoCount_4;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, uint, ITypeInfo**, HRESULT> GetTypeInfo_5;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, uint, TYPEKIND*, HRESULT> GetTypeInfoType_6;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, Guid*, ITypeInfo**, HRESULT> GetTypeInfoOfGuid_7;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, TLIBATTR**, HRESULT> GetLibAttr_8;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, ITypeComp**, HRESULT> GetTypeComp_9;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, int, BSTR*, BSTR*, uint*, BSTR*, HRESULT> GetDocumentation_10;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, PWSTR, uint, BOOL*, HRESULT> IsName_11;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, PWSTR, uint, ITypeInfo**, int*, ushort*, HRESULT> FindName_12;

        internal unsafe delegate* unmanaged[Stdcall]<ITypeLib*, Windows.Win32.System.Com.TLIBATTR*, void> ReleaseTLibAttr_13;
    }
}
