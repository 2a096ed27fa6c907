using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Windows.Win32.UI.Accessibility;

[Guid("D50E472E-B64B-490C-BCA1-D30696F9F289")]
[SupportedOSPlatform("windows6.1")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct IUIAutomationProxyFactoryEntry : IVTable<IUIAutomationProxyFactoryEntry, IUIAutomationProxyFactoryEntry.Vtbl>, IVTable, IComIID
{
    private unsafe void** lpVtbl;

    internal unsafe Foundation.HRESULT QueryInterface<T>(out T* ppvObject) where T : unmanaged
    {
        Guid iid = typeof(T).GUID;
        void* pv;
        Foundation.HRESULT hr = this.QueryInterface(&iid, &pv);
        ppvObject = (T*)pv;
        return hr;
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT get_ProxyFactory(IUIAutomationProxyFactoryEntry* pThis, IUIAutomationProxyFactory** factory)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            *factory = managed.ProxyFactory;
            return Foundation.HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT get_ClassName(IUIAutomationProxyFactoryEntry* pThis, Foundation.BSTR* className)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.get_ClassName(className);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT get_ImageName(IUIAutomationProxyFactoryEntry* pThis, Foundation.BSTR* imageName)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.get_ImageName(imageName);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT get_AllowSubstringMatch(IUIAutomationProxyFactoryEntry* pThis, Foundation.BOOL* allowSubstringMatch)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.get_AllowSubstringMatch(allowSubstringMatch);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT get_CanCheckBaseClass(IUIAutomationProxyFactoryEntry* pThis, Foundation.BOOL* canCheckBaseClass)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.get_CanCheckBaseClass(canCheckBaseClass);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT get_NeedsAdviseEvents(IUIAutomationProxyFactoryEntry* pThis, Foundation.BOOL* adviseEvents)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.get_NeedsAdviseEvents(adviseEvents);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal unsafe void put_ClassName(string className)
    {
        fixed (char* pclassName = className)
        {
            this.put_ClassName((Foundation.PCWSTR)pclassName);
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT put_ClassName(IUIAutomationProxyFactoryEntry* pThis, Foundation.PCWSTR className)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.put_ClassName(className);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [global::System.Runtime.CompilerServices.OverloadResolutionPriority(1)]
    internal unsafe void put_ImageName(string imageName)
    {
        fixed (char* pimageName = imageName)
        {
            this.put_ImageName((Foundation.PCWSTR)pimageName);
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT put_ImageName(IUIAutomationProxyFactoryEntry* pThis, Foundation.PCWSTR imageName)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.put_ImageName(imageName);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT put_AllowSubstringMatch(IUIAutomationProxyFactoryEntry* pThis, Foundation.BOOL allowSubstringMatch)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.put_AllowSubstringMatch(allowSubstringMatch);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT put_CanCheckBaseClass(IUIAutomationProxyFactoryEntry* pThis, Foundation.BOOL canCheckBaseClass)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.put_CanCheckBaseClass(canCheckBaseClass);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT put_NeedsAdviseEvents(IUIAutomationProxyFactoryEntry* pThis, Foundation.BOOL adviseEvents)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.put_NeedsAdviseEvents(adviseEvents);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT SetWinEventsForAutomationEvent(IUIAutomationProxyFactoryEntry* pThis, UIA_EVENT_ID eventId, UIA_PROPERTY_ID propertyId, global::Windows.Win32.System.Com.SAFEARRAY* winEvents)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.SetWinEventsForAutomationEvent(eventId, propertyId, winEvents);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
    private static unsafe Foundation.HRESULT GetWinEventsForAutomationEvent(IUIAutomationProxyFactoryEntry* pThis, UIA_EVENT_ID eventId, UIA_PROPERTY_ID propertyId, global::Windows.Win32.System.Com.SAFEARRAY** winEvents)
    {
        try
        {
            Foundation.HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactoryEntry, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.GetWinEventsForAutomationEvent(eventId, propertyId, winEvents);
        }
        catch (Exception ex)
        {
            return (Foundation.HRESULT)ex.HResult;
        }
    }

    internal static readonly Guid IID_Guid = new(0xD50E472Eu, 0xB64B, 0x490C, 0xBC, 0xA1, 0xD3, 0x06, 0x96, 0xF9, 0xF2, 0x89);

    [ComImport]
    [Guid("D50E472E-B64B-490C-BCA1-D30696F9F289")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SupportedOSPlatform("windows6.1")]
    internal interface Interface
    {
        unsafe IUIAutomationProxyFactory* ProxyFactory { get; }

        [MethodImpl(MethodImplOptions.PreserveSig)]
        unsafe Foundation.HRESULT get_ClassName(Foundation.BSTR* className);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        unsafe Foundation.HRESULT get_ImageName(Foundation.BSTR* imageName);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        unsafe Foundation.HRESULT get_AllowSubstringMatch(Foundation.BOOL* allowSubstringMatch);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        unsafe Foundation.HRESULT get_CanCheckBaseClass(Foundation.BOOL* canCheckBaseClass);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        unsafe Foundation.HRESULT get_NeedsAdviseEvents(Foundation.BOOL* adviseEvents);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        Foundation.HRESULT put_ClassName(Foundation.PCWSTR className);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        Foundation.HRESULT put_ImageName(Foundation.PCWSTR imageName);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        Foundation.HRESULT put_AllowSubstringMatch(Foundation.BOOL allowSubstringMatch);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        Foundation.HRESULT put_CanCheckBaseClass(Foundation.BOOL canCheckBaseClass);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        Foundation.HRESULT put_NeedsAdviseEvents(Foundation.BOOL adviseEvents);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        unsafe Foundation.HRESULT SetWinEventsForAutomationEvent(UIA_EVENT_ID eventId, UIA_PROPERTY_ID propertyId, global::Windows.Win32.System.Com.SAFEARRAY* winEvents);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        unsafe Foundation.HRESULT GetWinEventsForAutomationEvent(UIA_EVENT_ID eventId, UIA_PROPERTY_ID propertyId, global::Windows.Win32.System.Com.SAFEARRAY** winEvents);
    }

    internal struct Vtbl
    {
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Guid*, void**, Foundation.HRESULT> QueryInterface_1;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, uint> AddRef_2;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, uint> Release_3;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, IUIAutomationProxyFactory**, Foundation.HRESULT> get_ProxyFactory_4;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.BSTR*, Foundation.HRESULT> get_ClassName_5;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.BSTR*, Foundation.HRESULT> get_ImageName_6;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.BOOL*, Foundation.HRESULT> get_AllowSubstringMatch_7;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.BOOL*, Foundation.HRESULT> get_CanCheckBaseClass_8;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.BOOL*, Foundation.HRESULT> get_NeedsAdviseEvents_9;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.PCWSTR, Foundation.HRESULT> put_ClassName_10;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.PCWSTR, Foundation.HRESULT> put_ImageName_11;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.BOOL, Foundation.HRESULT> put_AllowSubstringMatch_12;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.BOOL, Foundation.HRESULT> put_CanCheckBaseClass_13;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, Foundation.BOOL, Foundation.HRESULT> put_NeedsAdviseEvents_14;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, UIA_EVENT_ID, UIA_PROPERTY_ID, global::Windows.Win32.System.Com.SAFEARRAY*, Foundation.HRESULT> SetWinEventsForAutomationEvent_15;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactoryEntry*, UIA_EVENT_ID, UIA_PROPERTY_ID, global::Windows.Win32.System.Com.SAFEARRAY**, Foundation.HRESULT> GetWinEventsForAutomationEvent_16;
    }
}
