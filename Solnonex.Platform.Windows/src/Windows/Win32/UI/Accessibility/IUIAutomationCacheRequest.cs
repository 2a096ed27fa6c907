using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

namespace Windows.Win32.UI.Accessibility;

// Converted from Microsoft CsWin32 generated Win32 interop

[Guid("B32A92B5-BC25-4078-9C08-D7EE95C48E03")]
[SupportedOSPlatform("windows6.1")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct IUIAutomationCacheRequest : IVTable<IUIAutomationCacheRequest, IUIAutomationCacheRequest.Vtbl>, IVTable, IComIID
{
    private void** lpVtbl;

    internal unsafe struct Vtbl
    {
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, global::System.Guid*, void**, Windows.Win32.Foundation.HRESULT> QueryInterface_1;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, uint> AddRef_2;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, uint> Release_3;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, UIA_PROPERTY_ID, Windows.Win32.Foundation.HRESULT> AddProperty_4;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, UIA_PATTERN_ID, Windows.Win32.Foundation.HRESULT> AddPattern_5;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, IUIAutomationCacheRequest**, Windows.Win32.Foundation.HRESULT> Clone_6;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, Windows.Win32.UI.Accessibility.TreeScope*, Windows.Win32.Foundation.HRESULT> get_TreeScope_7;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, Windows.Win32.UI.Accessibility.TreeScope, Windows.Win32.Foundation.HRESULT> put_TreeScope_8;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, IUIAutomationCondition**, Windows.Win32.Foundation.HRESULT> get_TreeFilter_9;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, IUIAutomationCondition*, Windows.Win32.Foundation.HRESULT> put_TreeFilter_10;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, AutomationElementMode*, Windows.Win32.Foundation.HRESULT> get_AutomationElementMode_11;
        internal delegate* unmanaged[Stdcall]<IUIAutomationCacheRequest*, AutomationElementMode, Windows.Win32.Foundation.HRESULT> put_AutomationElementMode_12;
    }

    [ComImport]
    [Guid("B32A92B5-BC25-4078-9C08-D7EE95C48E03")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [SupportedOSPlatform("windows6.1")]
    internal interface Interface
    {
        [PreserveSig]
        Windows.Win32.Foundation.HRESULT AddProperty(UIA_PROPERTY_ID propertyId);

        [PreserveSig]
        Windows.Win32.Foundation.HRESULT AddPattern(UIA_PATTERN_ID patternId);

        [PreserveSig]
        unsafe Windows.Win32.Foundation.HRESULT Clone(IUIAutomationCacheRequest** clonedRequest);

        Windows.Win32.UI.Accessibility.TreeScope TreeScope { get; set; }

        unsafe IUIAutomationCondition* TreeFilter { get; set; }

        AutomationElementMode AutomationElementMode { get; set; }
    }

    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0xB32A92B5u, 0xBC25, 0x4078, 0x9C, 0x08, 0xD7, 0xEE, 0x95, 0xC4, 0x8E, 0x03);

    internal unsafe Windows.Win32.Foundation.HRESULT QueryInterface<T>(out T* ppvObject) where T : unmanaged
    {
        var iid = typeof(T).GUID;
        void* result;
        var hr = QueryInterface(&iid, &result);
        ppvObject = (T*)result;
        return hr;
    }

    [UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(CallConvStdcall) })]
    private static Windows.Win32.Foundation.HRESULT AddProperty(IUIAutomationCacheRequest* pThis, UIA_PROPERTY_ID propertyId)
    {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationCacheRequest, IUIAutomationCacheRequest.Interface>(pThis, out var unwrappedThis);
            if (hr.Failed)
                return hr;

            return unwrappedThis.AddProperty(propertyId);
        }
        catch (Exception e)
        {
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(CallConvStdcall) })]
    private static Windows.Win32.Foundation.HRESULT AddPattern(IUIAutomationCacheRequest* pThis, UIA_PATTERN_ID patternId)
    {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationCacheRequest, IUIAutomationCacheRequest.Interface>(pThis, out var unwrappedThis);
            if (hr.Failed)
                return hr;

            return unwrappedThis.AddPattern(patternId);
        }
        catch (Exception e)
        {
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(CallConvStdcall) })]
    private static Windows.Win32.Foundation.HRESULT Clone(IUIAutomationCacheRequest* pThis, IUIAutomationCacheRequest** clonedRequest)
    {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationCacheRequest, IUIAutomationCacheRequest.Interface>(pThis, out var unwrappedThis);
            if (hr.Failed)
                return hr;

            return unwrappedThis.Clone(clonedRequest);
        }
        catch (Exception e)
        {
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(CallConvStdcall) })]
    private static Windows.Win32.Foundation.HRESULT get_TreeScope(IUIAutomationCacheRequest* pThis, Windows.Win32.UI.Accessibility.TreeScope* scope)
    {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationCacheRequest, IUIAutomationCacheRequest.Interface>(pThis, out var unwrappedThis);
            if (hr.Failed)
                return hr;

            *(int*)scope = (int)unwrappedThis.TreeScope;
            return Windows.Win32.Foundation.HRESULT.S_OK;
        }
        catch (Exception e)
        {
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(CallConvStdcall) })]
    private static Windows.Win32.Foundation.HRESULT put_TreeScope(IUIAutomationCacheRequest* pThis, Windows.Win32.UI.Accessibility.TreeScope scope)
    {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationCacheRequest, IUIAutomationCacheRequest.Interface>(pThis, out var unwrappedThis);
            if (hr.Failed)
                return hr;

            unwrappedThis.TreeScope = scope;
            return Windows.Win32.Foundation.HRESULT.S_OK;
        }
        catch (Exception e)
        {
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(CallConvStdcall) })]
    private static Windows.Win32.Foundation.HRESULT get_TreeFilter(IUIAutomationCacheRequest* pThis, IUIAutomationCondition** filter)
    {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationCacheRequest, IUIAutomationCacheRequest.Interface>(pThis, out var unwrappedThis);
            if (hr.Failed)
                return hr;

            *filter = unwrappedThis.TreeFilter;
            return Windows.Win32.Foundation.HRESULT.S_OK;
        }
        catch (Exception e)
        {
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(CallConvStdcall) })]
    private static Windows.Win32.Foundation.HRESULT put_TreeFilter(IUIAutomationCacheRequest* pThis, IUIAutomationCondition* filter)
    {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationCacheRequest, IUIAutomationCacheRequest.Interface>(pThis, out var unwrappedThis);
            if (hr.Failed)
                return hr;

            unwrappedThis.TreeFilter = filter;
            return Windows.Win32.Foundation.HRESULT.S_OK;
        }
        catch (Exception e)
        {
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(CallConvStdcall) })]
    private static Windows.Win32.Foundation.HRESULT get_AutomationElementMode(IUIAutomationCacheRequest* pThis, AutomationElementMode* mode)
    {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationCacheRequest, IUIAutomationCacheRequest.Interface>(pThis, out var unwrappedThis);
            if (hr.Failed)
                return hr;

            *(int*)mode = (int)unwrappedThis.AutomationElementMode;
            return Windows.Win32.Foundation.HRESULT.S_OK;
        }
        catch (Exception e)
        {
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(CallConvStdcall) })]
    private static Windows.Win32.Foundation.HRESULT put_AutomationElementMode(IUIAutomationCacheRequest* pThis, AutomationElementMode mode)
    {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationCacheRequest, IUIAutomationCacheRequest.Interface>(pThis, out var unwrappedThis);
            if (hr.Failed)
                return hr;

            unwrappedThis.AutomationElementMode = mode;
            return Windows.Win32.Foundation.HRESULT.S_OK;
        }
        catch (Exception e)
        {
            return (Windows.Win32.Foundation.HRESULT)e.HResult;
        }
    }
}
