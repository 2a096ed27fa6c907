/*
 * Declares UI Automation COM interfaces as pointer-sized structs that share one layout, so native
 * code can call managed implementations through it. Each struct holds only a pointer to a function
 * table whose slot order is given by its nested Vtbl. The nested Interface is what a managed
 * object implements. Native calls arrive at the static entry points. Each entry point resolves the
 * incoming object pointer to that managed object through ComHelpers.UnwrapCCW, forwards the
 * arguments, and turns any exception into an HRESULT. The generic QueryInterface helper lets a
 * caller ask for another interface by type rather than by identifier.
 */
using System.Diagnostics.CodeAnalysis;
using Windows.Win32.Foundation;
using Windows.Win32.System.Variant;

namespace Windows.Win32.UI.Accessibility;

[global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
[global::System.Runtime.InteropServices.GuidAttribute("146C3C17-F12E-4E22-8C27-F894B9B79C69")]
internal partial struct IUIAutomationEventHandler : IVTable<IUIAutomationEventHandler, IUIAutomationEventHandler.Vtbl>, IVTable, IComIID
{
    /// <summary>
    /// This is the only field, so the struct's address is the COM object's address and its first
    /// pointer-sized word is the function table pointer. Adding a field before it would break every
    /// native pointer cast to this type.
    /// </summary>
    private unsafe void** lpVtbl;

    /// <summary>
    /// Turns a typed request into the raw QueryInterface call. The identifier is read from T's
    /// GUID, which for the structs here is the one in their GuidAttribute. The unmanaged constraint
    /// is what lets the result be typed as T*.
    /// </summary>
    internal unsafe HRESULT QueryInterface<T>(out T* ppvObject)
        where T : unmanaged
    {
        global::System.Guid iid = typeof(T).GUID;
        void* pv;
        // Both locals live on this method's stack, so their addresses stay valid for the call
        // without pinning.
        HRESULT hr = QueryInterface(&iid, &pv);
        // The cast pointer is handed out whatever hr reports, so callers check hr before using it.
        ppvObject = (T*)pv;
        return hr;
    }

    /// <summary>
    /// Native code reaches this entry point through the HandleAutomationEvent_4 slot.
    /// UnmanagedCallersOnly with stdcall makes it callable by function pointer and rules out calls
    /// from managed code.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe HRESULT HandleAutomationEvent(IUIAutomationEventHandler* pThis, IUIAutomationElement* sender, UIA_EVENT_ID eventId)
    {
        try
        {
            // pThis is the native object pointer. If it can't be resolved to a managed object
            // implementing Interface, that failure code goes back unchanged and no handler runs.
            HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationEventHandler, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            // The handler's HRESULT is passed through as is. Under COM rules sender is a borrowed
            // [in] pointer, so a handler that keeps it must AddRef it.
            return managed.HandleAutomationEvent(sender, eventId);
        }
        catch (global::System.Exception ex)
        {
            // Exceptions must not cross back into native code from an UnmanagedCallersOnly method,
            // so each one becomes its HResult. An ArgumentException, for example, returns
            // E_INVALIDARG (0x80070057).
            return (HRESULT)ex.HResult;
        }
    }

    /// <summary>
    /// Holds the same identifier as the struct's GuidAttribute, as a field that can be read without
    /// reflection.
    /// </summary>
    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0x146C3C17, 0xF12E, 0x4E22, 0x8C, 0x27, 0xF8, 0x94, 0xB9, 0xB7, 0x9C, 0x69);

    /// <summary>
    /// This is the contract a managed handler implements. InterfaceIsIUnknown places its methods
    /// after the three IUnknown slots, and ComImport lets the runtime also use it to call a native
    /// object.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("146C3C17-F12E-4E22-8C27-F894B9B79C69")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
    internal interface Interface
    {
        /// <summary>
        /// PreserveSig keeps the HRESULT as the return value instead of turning failures into
        /// exceptions. The entry point above relies on this to pass the result straight through.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT HandleAutomationEvent([global::System.Runtime.InteropServices.In] IUIAutomationElement* sender, [global::System.Runtime.InteropServices.In] UIA_EVENT_ID eventId);
    }

    /// <summary>
    /// The function table lists the three IUnknown slots, then the interface's own methods in
    /// declaration order. Each numeric suffix gives the slot's position counted from one, so
    /// reordering fields would send native calls to the wrong method.
    /// </summary>
    internal struct Vtbl
    {
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationEventHandler*, global::System.Guid*, void**, HRESULT> QueryInterface_1;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationEventHandler*, uint> AddRef_2;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationEventHandler*, uint> Release_3;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationEventHandler*, IUIAutomationElement*, UIA_EVENT_ID, HRESULT> HandleAutomationEvent_4;
    }
}

[global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
[global::System.Runtime.InteropServices.GuidAttribute("C270F6B5-5C69-4290-9745-7A7F97169468")]
internal partial struct IUIAutomationFocusChangedEventHandler : IVTable<IUIAutomationFocusChangedEventHandler, IUIAutomationFocusChangedEventHandler.Vtbl>, IVTable, IComIID
{
    private unsafe void** lpVtbl;

    internal unsafe HRESULT QueryInterface<T>(out T* ppvObject)
        where T : unmanaged
    {
        global::System.Guid iid = typeof(T).GUID;
        void* pv;
        HRESULT hr = QueryInterface(&iid, &pv);
        ppvObject = (T*)pv;
        return hr;
    }

    /// <summary>
    /// Takes only the sender pointer, unlike HandleAutomationEvent, which also receives an event
    /// id. Its signature must match HandleFocusChangedEvent_4 exactly.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe HRESULT HandleFocusChangedEvent(IUIAutomationFocusChangedEventHandler* pThis, IUIAutomationElement* sender)
    {
        try
        {
            // Uses the same resolution step as the other entry points, keyed on this struct's own
            // Interface type.
            HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationFocusChangedEventHandler, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.HandleFocusChangedEvent(sender);
        }
        catch (global::System.Exception ex)
        {
            // A managed handler that throws still yields a failing HRESULT, so native code sees an
            // error code rather than an unwound managed exception.
            return (HRESULT)ex.HResult;
        }
    }

    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0xC270F6B5, 0x5C69, 0x4290, 0x97, 0x45, 0x7A, 0x7F, 0x97, 0x16, 0x94, 0x68);

    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("C270F6B5-5C69-4290-9745-7A7F97169468")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
    internal interface Interface
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT HandleFocusChangedEvent([global::System.Runtime.InteropServices.In] IUIAutomationElement* sender);
    }

    /// <summary>
    /// Has four slots: IUnknown's three, then HandleFocusChangedEvent at zero-based index three.
    /// </summary>
    internal struct Vtbl
    {
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationFocusChangedEventHandler*, global::System.Guid*, void**, HRESULT> QueryInterface_1;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationFocusChangedEventHandler*, uint> AddRef_2;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationFocusChangedEventHandler*, uint> Release_3;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationFocusChangedEventHandler*, IUIAutomationElement*, HRESULT> HandleFocusChangedEvent_4;
    }
}

[global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
[global::System.Runtime.InteropServices.GuidAttribute("40CD37D4-C756-4B0C-8C6F-BDDFEEB13B50")]
internal partial struct IUIAutomationPropertyChangedEventHandler : IVTable<IUIAutomationPropertyChangedEventHandler, IUIAutomationPropertyChangedEventHandler.Vtbl>, IVTable, IComIID
{
    private unsafe void** lpVtbl;

    internal unsafe HRESULT QueryInterface<T>(out T* ppvObject)
        where T : unmanaged
    {
        global::System.Guid iid = typeof(T).GUID;
        void* pv;
        HRESULT hr = QueryInterface(&iid, &pv);
        ppvObject = (T*)pv;
        return hr;
    }

    /// <summary>
    /// newValue arrives as a VARIANT by value, matching the HandlePropertyChangedEvent_4 slot.
    /// Changing its type here without changing the slot would make the two signatures disagree.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe HRESULT HandlePropertyChangedEvent(IUIAutomationPropertyChangedEventHandler* pThis, IUIAutomationElement* sender, UIA_PROPERTY_ID propertyId, VARIANT newValue)
    {
        try
        {
            HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationPropertyChangedEventHandler, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            // propertyId and newValue go to the handler untouched, and nothing here inspects the
            // VARIANT's type tag.
            return managed.HandlePropertyChangedEvent(sender, propertyId, newValue);
        }
        catch (global::System.Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0x40CD37D4, 0xC756, 0x4B0C, 0x8C, 0x6F, 0xBD, 0xDF, 0xEE, 0xB1, 0x3B, 0x50);

    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("40CD37D4-C756-4B0C-8C6F-BDDFEEB13B50")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
    internal interface Interface
    {
        /// <summary>
        /// The order of sender, propertyId and newValue must stay in step with both the entry point
        /// and the Vtbl slot.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT HandlePropertyChangedEvent([global::System.Runtime.InteropServices.In] IUIAutomationElement* sender, [global::System.Runtime.InteropServices.In] UIA_PROPERTY_ID propertyId, [global::System.Runtime.InteropServices.In] VARIANT newValue);
    }

    internal struct Vtbl
    {
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationPropertyChangedEventHandler*, global::System.Guid*, void**, HRESULT> QueryInterface_1;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationPropertyChangedEventHandler*, uint> AddRef_2;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationPropertyChangedEventHandler*, uint> Release_3;
        /// <summary>
        /// This slot's parameter list must match HandlePropertyChangedEvent exactly, including
        /// passing the VARIANT by value.
        /// </summary>
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationPropertyChangedEventHandler*, IUIAutomationElement*, UIA_PROPERTY_ID, VARIANT, HRESULT> HandlePropertyChangedEvent_4;
    }
}

[global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
[global::System.Runtime.InteropServices.GuidAttribute("14314595-B4BC-4055-95F2-58F2E42C9855")]
internal partial struct IUIAutomationElementArray : IVTable<IUIAutomationElementArray, IUIAutomationElementArray.Vtbl>, IVTable, IComIID
{
    private unsafe void** lpVtbl;

    internal unsafe HRESULT QueryInterface<T>(out T* ppvObject)
        where T : unmanaged
    {
        global::System.Guid iid = typeof(T).GUID;
        void* pv;
        HRESULT hr = QueryInterface(&iid, &pv);
        ppvObject = (T*)pv;
        return hr;
    }

    /// <summary>
    /// Serves the Length property from slot four. The managed side exposes Length as a plain
    /// property, so this adapter copies it into the caller's out slot itself.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe HRESULT get_Length(IUIAutomationElementArray* pThis, int* length)
    {
        try
        {
            HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationElementArray, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            *length = managed.Length;
            // Reached only when reading Length didn't throw. If it throws, the catch returns its
            // HResult and *length is left unwritten.
            return HRESULT.S_OK;
        }
        catch (global::System.Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    /// <summary>
    /// index goes to the implementation as given, negative or past Length included, since no range
    /// check happens here. Writing *element is left to the managed GetElement.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe HRESULT GetElement(IUIAutomationElementArray* pThis, int index, IUIAutomationElement** element)
    {
        try
        {
            HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationElementArray, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.GetElement(index, element);
        }
        catch (global::System.Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0x14314595, 0xB4BC, 0x4055, 0x95, 0xF2, 0x58, 0xF2, 0xE4, 0x2C, 0x98, 0x55);

    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("14314595-B4BC-4055-95F2-58F2E42C9855")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
    internal interface Interface
    {
        /// <summary>
        /// Length has no PreserveSig. When the runtime calls a native object through this
        /// interface, a failing get_Length HRESULT therefore surfaces as an exception.
        /// </summary>
        int Length { get; }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT GetElement(int index, IUIAutomationElement** element);
    }

    internal struct Vtbl
    {
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElementArray*, global::System.Guid*, void**, HRESULT> QueryInterface_1;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElementArray*, uint> AddRef_2;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElementArray*, uint> Release_3;
        /// <summary>
        /// get_Length and GetElement sit in slots four and five, in the same order Interface
        /// declares them.
        /// </summary>
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElementArray*, int*, HRESULT> get_Length_4;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElementArray*, int, IUIAutomationElement**, HRESULT> GetElement_5;
    }
}

[global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
[global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
[global::System.Runtime.InteropServices.GuidAttribute("85B94ECD-849D-42B6-B94D-D6DB23FDF5A4")]
internal partial struct IUIAutomationProxyFactory : IVTable<IUIAutomationProxyFactory, IUIAutomationProxyFactory.Vtbl>, IVTable, IComIID
{
    private unsafe void** lpVtbl;

    internal unsafe HRESULT QueryInterface<T>(out T* ppvObject)
        where T : unmanaged
    {
        global::System.Guid iid = typeof(T).GUID;
        void* pv;
        HRESULT hr = QueryInterface(&iid, &pv);
        ppvObject = (T*)pv;
        return hr;
    }

    /// <summary>
    /// Forwards the window handle and both ids unchanged. The managed implementation decides
    /// whether to write a provider through the out pointer and which HRESULT to return.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe HRESULT CreateProvider(IUIAutomationProxyFactory* pThis, HWND hwnd, int idObject, int idChild, IRawElementProviderSimple** provider)
    {
        try
        {
            HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactory, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            return managed.CreateProvider(hwnd, idObject, idChild, provider);
        }
        catch (global::System.Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    /// <summary>
    /// Serves the ProxyFactoryId property from slot five, in the same way get_Length serves Length.
    /// </summary>
    [global::System.Runtime.InteropServices.UnmanagedCallersOnly(CallConvs = new global::System.Type[] { typeof(global::System.Runtime.CompilerServices.CallConvStdcall) })]
    private static unsafe HRESULT get_ProxyFactoryId(IUIAutomationProxyFactory* pThis, BSTR* factoryId)
    {
        try
        {
            HRESULT hr = ComHelpers.UnwrapCCW<IUIAutomationProxyFactory, Interface>(pThis, out Interface managed);
            if (hr.Failed)
            {
                return hr;
            }

            *factoryId = managed.ProxyFactoryId;
            // Under COM out-parameter rules the caller takes ownership of the BSTR written to
            // *factoryId. If the getter throws, nothing is written and its HResult goes back
            // instead.
            return HRESULT.S_OK;
        }
        catch (global::System.Exception ex)
        {
            return (HRESULT)ex.HResult;
        }
    }

    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0x85B94ECD, 0x849D, 0x42B6, 0xB9, 0x4D, 0xD6, 0xDB, 0x23, 0xFD, 0xF5, 0xA4);

    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("85B94ECD-849D-42B6-B94D-D6DB23FDF5A4")]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.Versioning.SupportedOSPlatform("windows6.1")]
    internal interface Interface
    {
        /// <summary>
        /// The Out attribute marks provider as filled in by the callee. The HRESULT, not an
        /// exception, reports whether a provider was made.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
        unsafe HRESULT CreateProvider([global::System.Runtime.InteropServices.In] HWND hwnd, [global::System.Runtime.InteropServices.In] int idObject, [global::System.Runtime.InteropServices.In] int idChild, [global::System.Runtime.InteropServices.Out] IRawElementProviderSimple** provider);
        /// <summary>
        /// This is a plain property without PreserveSig. Called from managed code on a native
        /// object, a failed get_ProxyFactoryId becomes an exception.
        /// </summary>
        BSTR ProxyFactoryId { get; }
    }

    internal struct Vtbl
    {
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactory*, global::System.Guid*, void**, HRESULT> QueryInterface_1;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactory*, uint> AddRef_2;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactory*, uint> Release_3;
        /// <summary>
        /// CreateProvider comes before get_ProxyFactoryId here, just as in Interface. Both lists
        /// must keep that order for native calls to land on the right entry point.
        /// </summary>
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactory*, HWND, int, int, IRawElementProviderSimple**, HRESULT> CreateProvider_4;
        internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationProxyFactory*, BSTR*, HRESULT> get_ProxyFactoryId_5;
    }
}
