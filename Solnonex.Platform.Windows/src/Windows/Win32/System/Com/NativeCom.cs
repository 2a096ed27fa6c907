using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;

namespace Windows.Win32.System.Com;

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum COINIT : int
{
    COINIT_MULTITHREADED = 0,
    COINIT_APARTMENTTHREADED = 2,
    COINIT_DISABLE_OLE1DDE = 4,
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum CLSCTX : uint
{
    CLSCTX_INPROC_SERVER = 1U,
    CLSCTX_INPROC_HANDLER = 2U,
    CLSCTX_LOCAL_SERVER = 4U,
    CLSCTX_REMOTE_SERVER = 16U,
    CLSCTX_ALL = 23U,
}

/// <summary>A currency value: a 64-bit integer scaled by 10,000.</summary>
[StructLayout(LayoutKind.Explicit)]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct CY
{
    [FieldOffset(0)]
    internal _Anonymous_e__Struct Anonymous;

    [FieldOffset(0)]
    internal long int64;

    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal partial struct _Anonymous_e__Struct
    {
        internal uint Lo;
        internal int Hi;
    }
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct SAFEARRAYBOUND
{
    internal uint cElements;
    internal int lLbound;
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum ADVANCED_FEATURE_FLAGS : ushort
{
    FADF_AUTO = 1,
    FADF_STATIC = 2,
    FADF_EMBEDDED = 4,
    FADF_FIXEDSIZE = 16,
    FADF_RECORD = 32,
    FADF_HAVEIID = 64,
    FADF_HAVEVARTYPE = 128,
    FADF_BSTR = 256,
    FADF_UNKNOWN = 512,
    FADF_DISPATCH = 1024,
    FADF_VARIANT = 2048,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum TYPEKIND : int
{
    TKIND_ENUM = 0,
    TKIND_RECORD = 1,
    TKIND_MODULE = 2,
    TKIND_INTERFACE = 3,
    TKIND_DISPATCH = 4,
    TKIND_COCLASS = 5,
    TKIND_ALIAS = 6,
    TKIND_UNION = 7,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum INVOKEKIND : int
{
    INVOKE_FUNC = 1,
    INVOKE_PROPERTYGET = 2,
    INVOKE_PROPERTYPUT = 4,
    INVOKE_PROPERTYPUTREF = 8,
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum DISPATCH_FLAGS : ushort
{
    DISPATCH_METHOD = 1,
    DISPATCH_PROPERTYGET = 2,
    DISPATCH_PROPERTYPUT = 4,
    DISPATCH_PROPERTYPUTREF = 8,
}

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum IMPLTYPEFLAGS : int
{
    IMPLTYPEFLAG_FDEFAULT = 1,
    IMPLTYPEFLAG_FSOURCE = 2,
    IMPLTYPEFLAG_FRESTRICTED = 4,
    IMPLTYPEFLAG_FDEFAULTVTABLE = 8,
}

/// <summary>
/// The type-library records below are only handed back to their Release methods by this code, so
/// the enums of the native header that no caller reads are kept as their raw integer widths.
/// </summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct TLIBATTR
{
    internal global::System.Guid guid;
    internal uint lcid;
    internal int syskind;
    internal ushort wMajorVerNum;
    internal ushort wMinorVerNum;
    internal ushort wLibFlags;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct TYPEDESC
{
    internal _Anonymous_e__Union Anonymous;
    internal global::Windows.Win32.System.Variant.VARENUM vt;

    [StructLayout(LayoutKind.Explicit)]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal partial struct _Anonymous_e__Union
    {
        [FieldOffset(0)]
        internal TYPEDESC* lptdesc;
        /// <summary>An ARRAYDESC*.</summary>
        [FieldOffset(0)]
        internal void* lpadesc;
        [FieldOffset(0)]
        internal uint hreftype;
    }
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct IDLDESC
{
    internal nuint dwReserved;
    internal ushort wIDLFlags;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct PARAMDESC
{
    /// <summary>A PARAMDESCEX*.</summary>
    internal void* pparamdescex;
    internal ushort wParamFlags;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct ELEMDESC
{
    internal TYPEDESC tdesc;
    internal _Anonymous_e__Union Anonymous;

    [StructLayout(LayoutKind.Explicit)]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal partial struct _Anonymous_e__Union
    {
        [FieldOffset(0)]
        internal IDLDESC idldesc;
        [FieldOffset(0)]
        internal PARAMDESC paramdesc;
    }
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct TYPEATTR
{
    internal global::System.Guid guid;
    internal uint lcid;
    internal uint dwReserved;
    internal int memidConstructor;
    internal int memidDestructor;
    internal PWSTR lpstrSchema;
    internal uint cbSizeInstance;
    internal TYPEKIND typekind;
    internal ushort cFuncs;
    internal ushort cVars;
    internal ushort cImplTypes;
    internal ushort cbSizeVft;
    internal ushort cbAlignment;
    internal ushort wTypeFlags;
    internal ushort wMajorVerNum;
    internal ushort wMinorVerNum;
    internal TYPEDESC tdescAlias;
    internal IDLDESC idldescType;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct FUNCDESC
{
    internal int memid;
    internal int* lprgscode;
    internal ELEMDESC* lprgelemdescParam;
    internal int funckind;
    internal INVOKEKIND invkind;
    internal int callconv;
    internal short cParams;
    internal short cParamsOpt;
    internal short oVft;
    internal short cScodes;
    internal ELEMDESC elemdescFunc;
    internal ushort wFuncFlags;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct VARDESC
{
    internal int memid;
    internal PWSTR lpstrSchema;
    internal _Anonymous_e__Union Anonymous;
    internal ELEMDESC elemdescVar;
    internal ushort wVarFlags;
    internal int varkind;

    [StructLayout(LayoutKind.Explicit)]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal partial struct _Anonymous_e__Union
    {
        [FieldOffset(0)]
        internal uint oInst;
        [FieldOffset(0)]
        internal global::Windows.Win32.System.Variant.VARIANT* lpvarValue;
    }
}

/// <summary>The arguments of IDispatch.Invoke, in reverse order in rgvarg.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct DISPPARAMS
{
    internal global::Windows.Win32.System.Variant.VARIANT* rgvarg;
    internal int* rgdispidNamedArgs;
    internal uint cArgs;
    internal uint cNamedArgs;
}

/// <summary>The strings belong to the receiver of the exception, which frees them with SysFreeString.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct EXCEPINFO
{
    internal ushort wCode;
    internal ushort wReserved;
    internal BSTR bstrSource;
    internal BSTR bstrDescription;
    internal BSTR bstrHelpFile;
    internal uint dwHelpContext;
    internal void* pvReserved;
    internal delegate* unmanaged[Stdcall]<EXCEPINFO*, HRESULT> pfnDeferredFillIn;
    internal int scode;
}

/// <summary>Only passed around as a pointer here; no method of it is called.</summary>
[Guid("00020400-0000-0000-C000-000000000046")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct IDispatch : IComIID
{
    private unsafe void** lpVtbl;

    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0x00020400, 0x0000, 0x0000, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46);
}

/// <summary>Only passed around as a pointer here; no method of it is called.</summary>
[Guid("00020403-0000-0000-C000-000000000046")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal partial struct ITypeComp : IComIID
{
    private unsafe void** lpVtbl;

    internal static readonly global::System.Guid IID_Guid = new global::System.Guid(0x00020403, 0x0000, 0x0000, 0xC0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46);
}
