/*
 * Lets native code and managed code use the same UI Automation scroll-pattern COM interface from
 * either side. Native objects are reached through a struct whose single field points to a table of
 * function pointers, laid out in Vtbl. Managed COM interop uses Interface. When native code calls
 * into a managed implementation, each slot lands on one of the static UnmanagedCallersOnly
 * methods. Each of these resolves the managed object behind the pointer, forwards the call, and
 * turns both unwrap failures and exceptions into an HRESULT.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;

namespace Windows.Win32.UI.Accessibility;

[global::System.Runtime.InteropServices.Guid("88F4D42A-E881-459D-A77C-73BBBB7E02DC")]
[global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct IUIAutomationScrollPattern :
    IVTable<IUIAutomationScrollPattern, IUIAutomationScrollPattern.Vtbl>, IVTable, IComIID
{
    /// <summary>
    /// As the only field, this pointer sits at offset zero, so a pointer to this struct has the
    /// shape native COM expects: an object whose first word points at the function table described
    /// by Vtbl.
    /// </summary>
    private void** lpVtbl;

    /// <summary>
    /// Typed wrapper over the pointer-based QueryInterface. The interface id comes from T itself,
    /// so T must be one of these COM structs carrying a Guid attribute. For example,
    /// QueryInterface&lt;IUIAutomationScrollPattern&gt;(out p) asks for
    /// 88F4D42A-E881-459D-A77C-73BBBB7E02DC.
    /// </summary>
    internal HRESULT QueryInterface<T>(out T* ppvObject)
        where T : unmanaged
    {
        // Type.GUID reads the Guid attribute on T, which is how a type argument becomes the
        // interface id to request.
        Guid iid = typeof(T).GUID;
        void* result;
        HRESULT hr = this.QueryInterface(&iid, &result);
        // The out pointer is assigned whatever the call left in result, whether or not the call
        // succeeded, so callers should test hr before using ppvObject.
        ppvObject = (T*)result;
        return hr;
    }

    /// <summary>
    /// Holds the same id as the type's Guid attribute, built from its numeric parts, so it can be
    /// read as a field without reflection.
    /// </summary>
    internal static readonly Guid IID_Guid = new(0x88F4D42A, 0xE881, 0x459D, 0xA7, 0x7C, 0x73, 0xBB, 0xBB, 0x7E, 0x02, 0xDC);

    /// <summary>
    /// Managed view of the COM interface for runtime interop. Because it derives from IUnknown, the
    /// runtime maps its members, in declaration order, onto vtable slots 4 to 17. Reordering
    /// members here would therefore call the wrong native slots.
    /// </summary>
    [ComImport]
    [global::System.Runtime.InteropServices.Guid("88F4D42A-E881-459D-A77C-73BBBB7E02DC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
    internal interface Interface
    {
        /// <summary>
        /// PreserveSig keeps the native HRESULT as the return value, so a failure code comes back
        /// to the caller instead of being raised as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        public HRESULT Scroll(ScrollAmount horizontalAmount, ScrollAmount verticalAmount);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        public HRESULT SetScrollPercent(double horizontalPercent, double verticalPercent);

        /// <summary>
        /// These properties have no PreserveSig, so interop calls the matching get_ slot with an
        /// out pointer, hands back the written double, and raises an exception when the slot
        /// returns a failure HRESULT.
        /// </summary>
        public double CurrentHorizontalScrollPercent { get; }

        public double CurrentVerticalScrollPercent { get; }

        public double CurrentHorizontalViewSize { get; }

        public double CurrentVerticalViewSize { get; }

        public BOOL CurrentHorizontallyScrollable { get; }

        public BOOL CurrentVerticallyScrollable { get; }

        public double CachedHorizontalScrollPercent { get; }

        public double CachedVerticalScrollPercent { get; }

        public double CachedHorizontalViewSize { get; }

        public double CachedVerticalViewSize { get; }

        public BOOL CachedHorizontallyScrollable { get; }

        public BOOL CachedVerticallyScrollable { get; }
    }

    /// <summary>
    /// Sequential layout places the fields in declaration order, one pointer-sized slot each. The
    /// suffix number is the slot's 1-based position. For example, Scroll_4 is read at byte offset 3
    /// × 8 = 24 on 64-bit and 3 × 4 = 12 on 32-bit.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct Vtbl
    {
        /// <summary>
        /// The first three slots are the IUnknown methods that every COM interface begins with.
        /// They must stay first and in this order.
        /// </summary>
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, Guid*, void**, HRESULT> QueryInterface_1;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, uint> AddRef_2;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, uint> Release_3;
        /// <summary>
        /// Enum values are passed by value in the native call, matching the two ScrollAmount
        /// arguments of Interface.Scroll.
        /// </summary>
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, ScrollAmount, ScrollAmount, HRESULT> Scroll_4;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, double, double, HRESULT> SetScrollPercent_5;
        /// <summary>
        /// Each property getter slot returns an HRESULT and writes its value through the pointer
        /// argument, which is how COM exposes read-only properties.
        /// </summary>
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, double*, HRESULT> get_CurrentHorizontalScrollPercent_6;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, double*, HRESULT> get_CurrentVerticalScrollPercent_7;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, double*, HRESULT> get_CurrentHorizontalViewSize_8;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, double*, HRESULT> get_CurrentVerticalViewSize_9;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, BOOL*, HRESULT> get_CurrentHorizontallyScrollable_10;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, BOOL*, HRESULT> get_CurrentVerticallyScrollable_11;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, double*, HRESULT> get_CachedHorizontalScrollPercent_12;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, double*, HRESULT> get_CachedVerticalScrollPercent_13;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, double*, HRESULT> get_CachedHorizontalViewSize_14;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, double*, HRESULT> get_CachedVerticalViewSize_15;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, BOOL*, HRESULT> get_CachedHorizontallyScrollable_16;
        internal delegate* unmanaged[Stdcall]<IUIAutomationScrollPattern*, BOOL*, HRESULT> get_CachedVerticallyScrollable_17;
    }

    /// <summary>
    /// Native entry point for slot 4 when the object behind pThis is managed. The pointer is
    /// resolved to its Interface implementation, and that object's HRESULT is returned unchanged.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT Scroll(IUIAutomationScrollPattern* pThis, ScrollAmount horizontalAmount, ScrollAmount verticalAmount) {
        try
        {
            // If pThis does not resolve to a managed Interface implementation, the failure code is
            // returned at once and no managed method runs.
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            return __local_unwrapped.Scroll(horizontalAmount, verticalAmount);
        }
        catch (Exception ex)
        {
            // An exception escaping an UnmanagedCallersOnly method ends the process, so every
            // exception is reported to the native caller as its HResult value instead.
            return (HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT SetScrollPercent(IUIAutomationScrollPattern* pThis, double horizontalPercent, double verticalPercent) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            return __local_unwrapped.SetScrollPercent(horizontalPercent, verticalPercent);
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    /// <summary>
    /// Getter entry points write the managed property value through retVal and report S_OK. If the
    /// unwrap fails or the property throws, retVal is left unwritten.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CurrentHorizontalScrollPercent(IUIAutomationScrollPattern* pThis, double* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CurrentHorizontalScrollPercent;
            // Success is reported only after the value has been stored, so a caller that checks
            // for S_OK can read retVal.
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CurrentVerticalScrollPercent(IUIAutomationScrollPattern* pThis, double* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CurrentVerticalScrollPercent;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CurrentHorizontalViewSize(IUIAutomationScrollPattern* pThis, double* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CurrentHorizontalViewSize;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CurrentVerticalViewSize(IUIAutomationScrollPattern* pThis, double* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CurrentVerticalViewSize;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    /// <summary>
    /// BOOL is the Win32 32-bit integer boolean, so the value is stored as four bytes to match the
    /// native out parameter.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CurrentHorizontallyScrollable(IUIAutomationScrollPattern* pThis, BOOL* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CurrentHorizontallyScrollable;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CurrentVerticallyScrollable(IUIAutomationScrollPattern* pThis, BOOL* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CurrentVerticallyScrollable;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    /// <summary>
    /// The Cached getters follow the same pattern as the Current ones. Each reads its own property
    /// of the managed object.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CachedHorizontalScrollPercent(IUIAutomationScrollPattern* pThis, double* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CachedHorizontalScrollPercent;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CachedVerticalScrollPercent(IUIAutomationScrollPattern* pThis, double* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CachedVerticalScrollPercent;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CachedHorizontalViewSize(IUIAutomationScrollPattern* pThis, double* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CachedHorizontalViewSize;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CachedVerticalViewSize(IUIAutomationScrollPattern* pThis, double* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CachedVerticalViewSize;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CachedHorizontallyScrollable(IUIAutomationScrollPattern* pThis, BOOL* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CachedHorizontallyScrollable;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    /// <summary>
    /// Last slot, 17, at byte offset 16 × 8 = 128 on 64-bit. Its position in Vtbl must stay aligned
    /// with the last property in Interface.
    /// </summary>
    [UnmanagedCallersOnly(CallConvs = [typeof(global::System.Runtime.CompilerServices.CallConvStdcall)])]
    private static HRESULT get_CachedVerticallyScrollable(IUIAutomationScrollPattern* pThis, BOOL* retVal) {
        try
        {
            var hr = ComHelpers.UnwrapCCW<IUIAutomationScrollPattern, Interface>(pThis, out var __local_unwrapped);
            if (hr.Failed)
            {
                 return hr;
            }
            *retVal = __local_unwrapped.CachedVerticallyScrollable;
            return HRESULT.S_OK;
        }
        catch (Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

}
