using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;
using Windows.Win32.System.Com;
using Windows.Win32.System.Variant;
using System;

namespace Windows.Win32.UI.Accessibility
{
    [Guid("618736E0-3C3D-11CF-810C-00AA00389B71")]
    [SupportedOSPlatform("windows5.0")]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal unsafe partial struct IAccessible : IVTable<IAccessible, IAccessible.Vtbl>, IVTable, IComIID
    {
        private void** lpVtbl;

        internal HRESULT QueryInterface<T>(out T* ppvObject)
            where T : unmanaged
        {
            Guid guid = typeof(T).GUID;
            void* punk;
            HRESULT __result = QueryInterface(&guid, &punk);
            ppvObject = (T*)punk;
            return __result;
        }

        [OverloadResolutionPriority(1)]
        internal void GetTypeInfoCount(out uint pctinfo)
        {
            fixed (uint* pctinfo2 = &pctinfo)
            {
                GetTypeInfoCount(pctinfo2);
            }
        }

        internal void GetIDsOfNames(in Guid riid, ReadOnlySpan<PWSTR> rgszNames, uint lcid, Span<int> rgDispId)
        {
            fixed (int* pDispIdMember = &MemoryMarshal.GetReference(rgDispId))
            {
                fixed (PWSTR* rgszNames2 = &MemoryMarshal.GetReference(rgszNames))
                {
                    fixed (Guid* riid2 = &riid)
                    {
                        if (!rgszNames.IsEmpty && !rgDispId.IsEmpty && rgszNames.Length != rgDispId.Length)
                        {
                            throw new ArgumentException();
                        }

                        GetIDsOfNames(riid2, rgszNames2, (uint)(rgDispId.IsEmpty ? rgszNames.Length : rgDispId.Length), lcid, pDispIdMember);
                    }
                }
            }
        }

        [OverloadResolutionPriority(1)]
        internal void Invoke(int dispIdMember, in Guid riid, uint lcid, DISPATCH_FLAGS wFlags, in DISPPARAMS pDispParams, out VARIANT pVarResult, out EXCEPINFO pExcepInfo, out uint puArgErr)
        {
            fixed (uint* puArgErr2 = &puArgErr)
            {
                fixed (EXCEPINFO* pExcepInfo2 = &pExcepInfo)
                {
                    fixed (VARIANT* pVarResult2 = &pVarResult)
                    {
                        fixed (DISPPARAMS* pDispParams2 = &pDispParams)
                        {
                            fixed (Guid* riid2 = &riid)
                            {
                                Invoke(dispIdMember, riid2, lcid, wFlags, pDispParams2, pVarResult2, pExcepInfo2, puArgErr2);
                            }
                        }
                    }
                }
            }
        }

        internal void Invoke(int dispIdMember, in Guid riid, uint lcid, DISPATCH_FLAGS wFlags, in DISPPARAMS pDispParams)
        {
            fixed (DISPPARAMS* pDispParams2 = &pDispParams)
            {
                fixed (Guid* riid2 = &riid)
                {
                    Invoke(dispIdMember, riid2, lcid, wFlags, pDispParams2, null, null, null);
                }
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accParent(IAccessible* pThis, IDispatch** ppdispParent)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                *ppdispParent = (IDispatch*)@this.accParent;
                return HRESULT.S_OK;
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accChildCount(IAccessible* pThis, int* pcountChildren)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                *pcountChildren = @this.accChildCount;
                return HRESULT.S_OK;
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accChild(IAccessible* pThis, VARIANT varChild, IDispatch** ppdispChild)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.get_accChild(varChild, ppdispChild);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accName(IAccessible* pThis, VARIANT varChild, BSTR* pszName)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.get_accName(varChild, pszName);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accValue(IAccessible* pThis, VARIANT varChild, BSTR* pszValue)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.get_accValue(varChild, pszValue);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accDescription(IAccessible* pThis, VARIANT varChild, BSTR* pszDescription)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.get_accDescription(varChild, pszDescription);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accRole(IAccessible* pThis, VARIANT varChild, VARIANT* pvarRole)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.get_accRole(varChild, pvarRole);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accState(IAccessible* pThis, VARIANT varChild, VARIANT* pvarState)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.get_accState(varChild, pvarState);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accHelp(IAccessible* pThis, VARIANT varChild, BSTR* pszHelp)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.get_accHelp(varChild, pszHelp);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [OverloadResolutionPriority(1)]
        internal int get_accHelpTopic(out SysFreeStringSafeHandle pszHelpFile, VARIANT varChild)
        {
            pszHelpFile = new SysFreeStringSafeHandle((nint)0, true);
            BSTR __pszHelpFile_native;
            int __retVal = get_accHelpTopic(&__pszHelpFile_native, varChild);
            Marshal.InitHandle(pszHelpFile, (nint)__pszHelpFile_native.Value);
            return __retVal;
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accHelpTopic(IAccessible* pThis, BSTR* pszHelpFile, VARIANT varChild, int* pidTopic)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.get_accHelpTopic(pszHelpFile, varChild, pidTopic);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accKeyboardShortcut(IAccessible* pThis, VARIANT varChild, BSTR* pszKeyboardShortcut)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.get_accKeyboardShortcut(varChild, pszKeyboardShortcut);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accFocus(IAccessible* pThis, VARIANT* pvarChild)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                *pvarChild = @this.accFocus;
                return HRESULT.S_OK;
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accSelection(IAccessible* pThis, VARIANT* pvarChildren)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                *pvarChildren = @this.accSelection;
                return HRESULT.S_OK;
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT get_accDefaultAction(IAccessible* pThis, VARIANT varChild, BSTR* pszDefaultAction)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.get_accDefaultAction(varChild, pszDefaultAction);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT accSelect(IAccessible* pThis, int flagsSelect, VARIANT varChild)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.accSelect(flagsSelect, varChild);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [OverloadResolutionPriority(1)]
        internal void accLocation(out int pxLeft, out int pyTop, out int pcxWidth, out int pcyHeight, VARIANT varChild)
        {
            fixed (int* pxLeft2 = &pxLeft)
            {
                fixed (int* pyTop2 = &pyTop)
                {
                    fixed (int* pcxWidth2 = &pcxWidth)
                    {
                        fixed (int* pcyHeight2 = &pcyHeight)
                        {
                            accLocation(pxLeft2, pyTop2, pcxWidth2, pcyHeight2, varChild);
                        }
                    }
                }
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT accLocation(IAccessible* pThis, int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight, VARIANT varChild)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.accLocation(pxLeft, pyTop, pcxWidth, pcyHeight, varChild);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT accNavigate(IAccessible* pThis, int navDir, VARIANT varStart, VARIANT* pvarEndUpAt)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.accNavigate(navDir, varStart, pvarEndUpAt);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT accHitTest(IAccessible* pThis, int xLeft, int yTop, VARIANT* pvarChild)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.accHitTest(xLeft, yTop, pvarChild);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT accDoDefaultAction(IAccessible* pThis, VARIANT varChild)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.accDoDefaultAction(varChild);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [OverloadResolutionPriority(1)]
        internal void put_accName(VARIANT varChild, global::System.Runtime.InteropServices.SafeHandle szName)
        {
            bool __szName_bsp_addref = false;
            try
            {
                BSTR __szName_native;
                if (szName is not null)
                {
                    szName.DangerousAddRef(ref __szName_bsp_addref);
                    __szName_native = (BSTR)szName.DangerousGetHandle();
                }
                else
                {
                    throw new ArgumentNullException(nameof(szName));
                }

                put_accName(varChild, __szName_native);
            }
            finally
            {
                if (__szName_bsp_addref)
                {
                    szName.DangerousRelease();
                }
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT put_accName(IAccessible* pThis, VARIANT varChild, BSTR szName)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.put_accName(varChild, szName);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        [OverloadResolutionPriority(1)]
        internal void put_accValue(VARIANT varChild, global::System.Runtime.InteropServices.SafeHandle szValue)
        {
            bool __szValue_bsp_addref = false;
            try
            {
                BSTR __szValue_native;
                if (szValue is not null)
                {
                    szValue.DangerousAddRef(ref __szValue_bsp_addref);
                    __szValue_native = (BSTR)szValue.DangerousGetHandle();
                }
                else
                {
                    throw new ArgumentNullException(nameof(szValue));
                }

                put_accValue(varChild, __szValue_native);
            }
            finally
            {
                if (__szValue_bsp_addref)
                {
                    szValue.DangerousRelease();
                }
            }
        }

        [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
        private static HRESULT put_accValue(IAccessible* pThis, VARIANT varChild, BSTR szValue)
        {
            try
            {
                HRESULT _hr = ComHelpers.UnwrapCCW<IAccessible, Interface>(pThis, out Interface @this);
                if (_hr.Failed)
                {
                    return _hr;
                }

                return @this.put_accValue(varChild, szValue);
            }
            catch (global::System.Exception ex)
            {
                return (HRESULT)ex.HResult;
            }
        }

        internal static readonly Guid IID_Guid = new Guid(0x618736E0, 0x3C3D, 0x11CF, 0x81, 0x0C, 0x00, 0xAA, 0x00, 0x38, 0x9B, 0x71);

        [ComImport()]
        [Guid("618736E0-3C3D-11CF-810C-00AA00389B71")]
        [InterfaceType(ComInterfaceType.InterfaceIsDual)]
        [SupportedOSPlatform("windows5.0")]
        internal interface Interface
        {
            IDispatch* accParent { get; }

            int accChildCount { get; }

            [PreserveSig]
            HRESULT get_accChild(VARIANT varChild, IDispatch** ppdispChild);

            [PreserveSig]
            HRESULT get_accName(VARIANT varChild, BSTR* pszName);

            [PreserveSig]
            HRESULT get_accValue(VARIANT varChild, BSTR* pszValue);

            [PreserveSig]
            HRESULT get_accDescription(VARIANT varChild, BSTR* pszDescription);

            [PreserveSig]
            HRESULT get_accRole(VARIANT varChild, VARIANT* pvarRole);

            [PreserveSig]
            HRESULT get_accState(VARIANT varChild, VARIANT* pvarState);

            [PreserveSig]
            HRESULT get_accHelp(VARIANT varChild, BSTR* pszHelp);

            [PreserveSig]
            HRESULT get_accHelpTopic(BSTR* pszHelpFile, VARIANT varChild, int* pidTopic);

            [PreserveSig]
            HRESULT get_accKeyboardShortcut(VARIANT varChild, BSTR* pszKeyboardShortcut);

            VARIANT accFocus { get; }

            VARIANT accSelection { get; }

            [PreserveSig]
            HRESULT get_accDefaultAction(VARIANT varChild, BSTR* pszDefaultAction);

            [PreserveSig]
            HRESULT accSelect(int flagsSelect, VARIANT varChild);

            [PreserveSig]
            HRESULT accLocation(int* pxLeft, int* pyTop, int* pcxWidth, int* pcyHeight, VARIANT varChild);

            [PreserveSig]
            HRESULT accNavigate(int navDir, VARIANT varStart, VARIANT* pvarEndUpAt);

            [PreserveSig]
            HRESULT accHitTest(int xLeft, int yTop, VARIANT* pvarChild);

            [PreserveSig]
            HRESULT accDoDefaultAction(VARIANT varChild);

            [PreserveSig]
            HRESULT put_accName(VARIANT varChild, BSTR szName);

            [PreserveSig]
            HRESULT put_accValue(VARIANT varChild, BSTR szValue);
        }

        internal struct Vtbl
        {
            internal delegate* unmanaged[Stdcall]<IAccessible*, Guid*, void**, HRESULT> QueryInterface_1;
            internal delegate* unmanaged[Stdcall]<IAccessible*, uint> AddRef_2;
            internal delegate* unmanaged[Stdcall]<IAccessible*, uint> Release_3;
            internal delegate* unmanaged[Stdcall]<IAccessible*, uint*, HRESULT> GetTypeInfoCount_4;
            internal delegate* unmanaged[Stdcall]<IAccessible*, uint, uint, ITypeInfo**, HRESULT> GetTypeInfo_5;
            internal delegate* unmanaged[Stdcall]<IAccessible*, Guid*, PWSTR*, uint, uint, int*, HRESULT> GetIDsOfNames_6;
            internal delegate* unmanaged[Stdcall]<IAccessible*, int, Guid*, uint, DISPATCH_FLAGS, DISPPARAMS*, VARIANT*, EXCEPINFO*, uint*, HRESULT> Invoke_7;
            internal delegate* unmanaged[Stdcall]<IAccessible*, IDispatch**, HRESULT> get_accParent_8;
            internal delegate* unmanaged[Stdcall]<IAccessible*, int*, HRESULT> get_accChildCount_9;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, IDispatch**, HRESULT> get_accChild_10;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, BSTR*, HRESULT> get_accName_11;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, BSTR*, HRESULT> get_accValue_12;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, BSTR*, HRESULT> get_accDescription_13;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, VARIANT*, HRESULT> get_accRole_14;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, VARIANT*, HRESULT> get_accState_15;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, BSTR*, HRESULT> get_accHelp_16;
            internal delegate* unmanaged[Stdcall]<IAccessible*, BSTR*, VARIANT, int*, HRESULT> get_accHelpTopic_17;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, BSTR*, HRESULT> get_accKeyboardShortcut_18;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT*, HRESULT> get_accFocus_19;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT*, HRESULT> get_accSelection_20;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, BSTR*, HRESULT> get_accDefaultAction_21;
            internal delegate* unmanaged[Stdcall]<IAccessible*, int, VARIANT, HRESULT> accSelect_22;
            internal delegate* unmanaged[Stdcall]<IAccessible*, int*, int*, int*, int*, VARIANT, HRESULT> accLocation_23;
            internal delegate* unmanaged[Stdcall]<IAccessible*, int, VARIANT, VARIANT*, HRESULT> accNavigate_24;
            internal delegate* unmanaged[Stdcall]<IAccessible*, int, int, VARIANT*, HRESULT> accHitTest_25;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, HRESULT> accDoDefaultAction_26;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, BSTR, HRESULT> put_accName_27;
            internal delegate* unmanaged[Stdcall]<IAccessible*, VARIANT, BSTR, HRESULT> put_accValue_28;
        }
    }
}
