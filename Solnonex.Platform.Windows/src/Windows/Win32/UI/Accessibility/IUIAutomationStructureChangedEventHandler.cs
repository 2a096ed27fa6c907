/*
 * Defines the COM callback interface that UI Automation uses to report a structure change for an
 * element. A managed handler implements Interface, and native code reaches it through slot 4 of
 * Vtbl. The static entry point resolves the managed object behind the pointer and passes the
 * sender, change type and runtime id through unchanged. Failures and exceptions are returned as
 * HRESULTs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;

namespace Windows.Win32.UI.Accessibility;

[global::System.Runtime.InteropServices.Guid("E81D1B4E-11C5-42F8-9754-E7036C79F054")]
[global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct IUIAutomationStructureChangedEventHandler :
    IVTable<IUIAutomationStructureChangedEventHandler, IUIAutomationStructureChangedEventHandler.Vtbl>, IVTable, IComIID
{
    /// <summary>
    /// Sole field at offset zero, so a pointer to this struct is a native COM interface pointer
    /// whose first word points to Vtbl.
    /// </summary>
    private void** lpVtbl;

    internal HRESULT QueryInterface<T>(out T* ppvObject)
        where T : unmanaged
    {
        Guid iid = typeof(T).GUID;
        void* result;
        HRESULT hr = this.QueryInterface(&iid, &result);
        ppvObject = (T*)result;
        return hr;
    }

    internal static readonly Guid IID_Guid = new(0xE81D1B4E, 0x11C5, 0x42F8, 0x97, 0x54, 0xE7, 0x03, 0x6C, 0x79, 0xF0, 0x54);

    [ComImport]
    [global::System.Runtime.InteropServices.Guid("E81D1B4E-11C5-42F8-9754-E7036C79F054")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
    internal interface Interface
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public HRESULT HandleStructureChangedEvent(IUIAutomationElement* sender, StructureChangeType changeType, Windows.Win32.System.Com.SAFEARRAY* runtimeId);
    }

    /// <summary>
    /// Slot layout is the three IUnknown entries followed by the single handler method, so
    /// HandleStructureChangedEvent_4 is read at byte offset 24 on 64-bit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct Vtbl
    {
        internal delegate* unmanaged[Stdcall]<IUIAutomationStructureChangedEventHandler*, Guid*, void**, HRESULT> QueryInterface_1;
        internal delegate* unmanaged[Stdcall]<IUIAutomationStructureChangedEventHandler*, uint> AddRef_2;
        internal delegate* unmanaged[Stdcall]<IUIAutomationStructureChangedEventHandler*, uint> Release_3;
        internal delegate* unmanaged[Stdcall]<IUIAutomationStructureChangedEventHandler*, IUIAutomationElement*, StructureChangeType, Windows.Win32.System.Com.SAFEARRAY*, HRESULT> HandleStructureChangedEvent_4;
    }

    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT HandleStructureChangedEvent(IUIAutomationStructureChangedEventHandler* pThis, IUIAutomationElement* sender, StructureChangeType changeType, Windows.Win32.System.Com.SAFEARRAY* runtimeId) {
        try
        {
            // A failed unwrap returns its code before the handler runs, so the handler is never
            // called without a resolved managed object.
            var hr = ComHelpers.UnwrapCCW<IUIAutomationStructureChangedEventHandler, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            // The element pointer and the SAFEARRAY pointer are handed straight to the handler
            // without being copied or checked here.
            return __local_unwrapped.HandleStructureChangedEvent(sender, changeType, runtimeId);
        }
        catch (Exception ex)
        {
            // Prevents exceptions from crossing back into native code, since escaping an
            // UnmanagedCallersOnly method would end the process.
            return (HRESULT)ex.HResult;
        }
    }

}
