using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

namespace Windows.Win32.System.Variant;

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal struct VARIANT
{
    public _Anonymous_e__Union Anonymous;

    [StructLayout(LayoutKind.Explicit)]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal struct _Anonymous_e__Union
    {
        [FieldOffset(0)]
        public _Anonymous_e__Struct Anonymous;
        [FieldOffset(0)]
        public Windows.Win32.Foundation.DECIMAL decVal;

        [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
        internal struct _Anonymous_e__Struct
        {
            public Windows.Win32.System.Variant.VARENUM vt;
            public ushort wReserved1;
            public ushort wReserved2;
            public ushort wReserved3;
            public _Anonymous_e__Union Anonymous;

            [StructLayout(LayoutKind.Explicit)]
            [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
            internal struct _Anonymous_e__Union
            {
                [FieldOffset(0)]
                public long llVal;
                [FieldOffset(0)]
                public int lVal;
                [FieldOffset(0)]
                public byte bVal;
                [FieldOffset(0)]
                public short iVal;
                [FieldOffset(0)]
                public float fltVal;
                [FieldOffset(0)]
                public double dblVal;
                [FieldOffset(0)]
                public Windows.Win32.Foundation.VARIANT_BOOL boolVal;
                [FieldOffset(0)]
                public Windows.Win32.Foundation.VARIANT_BOOL __OBSOLETE__VARIANT_BOOL;
                [FieldOffset(0)]
                public int scode;
                [FieldOffset(0)]
                public Windows.Win32.System.Com.CY cyVal;
                [FieldOffset(0)]
                public double date;
                [FieldOffset(0)]
                public Windows.Win32.Foundation.BSTR bstrVal;
                [FieldOffset(0)]
                public unsafe Windows.Win32.System.Com.IUnknown* punkVal;
                [FieldOffset(0)]
                public unsafe Windows.Win32.System.Com.IDispatch* pdispVal;
                [FieldOffset(0)]
                public unsafe Windows.Win32.System.Com.SAFEARRAY* parray;
                [FieldOffset(0)]
                public unsafe byte* pbVal;
                [FieldOffset(0)]
                public unsafe short* piVal;
                [FieldOffset(0)]
                public unsafe int* plVal;
                [FieldOffset(0)]
                public unsafe long* pllVal;
                [FieldOffset(0)]
                public unsafe float* pfltVal;
                [FieldOffset(0)]
                public unsafe double* pdblVal;
                [FieldOffset(0)]
                public unsafe Windows.Win32.Foundation.VARIANT_BOOL* pboolVal;
                [FieldOffset(0)]
                public unsafe Windows.Win32.Foundation.VARIANT_BOOL* __OBSOLETE__VARIANT_PBOOL;
                [FieldOffset(0)]
                public unsafe int* pscode;
                [FieldOffset(0)]
                public unsafe Windows.Win32.System.Com.CY* pcyVal;
                [FieldOffset(0)]
                public unsafe double* pdate;
                [FieldOffset(0)]
                public unsafe Windows.Win32.Foundation.BSTR* pbstrVal;
                [FieldOffset(0)]
                public unsafe Windows.Win32.System.Com.IUnknown** ppunkVal;
                [FieldOffset(0)]
                public unsafe Windows.Win32.System.Com.IDispatch** ppdispVal;
                [FieldOffset(0)]
                public unsafe Windows.Win32.System.Com.SAFEARRAY** pparray;
                [FieldOffset(0)]
                public unsafe VARIANT* pvarVal;
                [FieldOffset(0)]
                public unsafe void* byref;
                [FieldOffset(0)]
                public Windows.Win32.Foundation.CHAR cVal;
                [FieldOffset(0)]
                public ushort uiVal;
                [FieldOffset(0)]
                public uint ulVal;
                [FieldOffset(0)]
                public ulong ullVal;
                [FieldOffset(0)]
                public int intVal;
                [FieldOffset(0)]
                public uint uintVal;
                [FieldOffset(0)]
                public unsafe Windows.Win32.Foundation.DECIMAL* pdecVal;
                [FieldOffset(0)]
                public Windows.Win32.Foundation.PSTR pcVal;
                [FieldOffset(0)]
                public unsafe ushort* puiVal;
                [FieldOffset(0)]
                public unsafe uint* pulVal;
                [FieldOffset(0)]
                public unsafe ulong* pullVal;
                [FieldOffset(0)]
                public unsafe int* pintVal;
                [FieldOffset(0)]
                public unsafe uint* puintVal;
                [FieldOffset(0)]
                public _Anonymous_e__Struct Anonymous;

                [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
                internal struct _Anonymous_e__Struct
                {
                    public unsafe void* pvRecord;
                    public unsafe Windows.Win32.System.Ole.IRecordInfo* pRecInfo;
                }
            }
        }
    }
}
