using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Windows.Win32.Foundation;
using Windows.Win32.System.Com;
using Windows.Win32.System.Variant;

namespace Windows.Win32.UI.Accessibility;

[Guid("D6DD68D1-86FD-4332-8666-9ABEDEA2D24C")]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
[SupportedOSPlatform("windows5.1.2600")]
internal unsafe partial struct IRawElementProviderSimple : IVTable<IRawElementProviderSimple, IRawElementProviderSimple.Vtbl>, IVTable, IComIID
{
	private void** lpVtbl;

	internal HRESULT QueryInterface<T>(out T* ppvObject)
		where T : unmanaged
	{
		Guid iid = typeof(T).GUID;
		void* ptr;
		HRESULT result = QueryInterface(&iid, &ptr);
		ppvObject = (T*)ptr;
		return result;
	}

	[UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
	private static HRESULT get_ProviderOptions(
		IRawElementProviderSimple* pThis,
		ProviderOptions* pRetVal)
	{
		try
		{
			HRESULT result = ComHelpers.UnwrapCCW<IRawElementProviderSimple, Interface>(pThis, out Interface implementation);
			if (result.Failed)
			{
				return result;
			}

			*pRetVal = implementation.ProviderOptions;
			return HRESULT.S_OK;
		}
		catch (Exception exception)
		{
			return (HRESULT)exception.HResult;
		}
	}

	[UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
	private static HRESULT GetPatternProvider(
		IRawElementProviderSimple* pThis,
		UIA_PATTERN_ID patternId,
		IUnknown** pRetVal)
	{
		try
		{
			HRESULT result = ComHelpers.UnwrapCCW<IRawElementProviderSimple, Interface>(pThis, out Interface implementation);
			if (result.Failed)
			{
				return result;
			}

			return implementation.GetPatternProvider(patternId, pRetVal);
		}
		catch (Exception exception)
		{
			return (HRESULT)exception.HResult;
		}
	}

	[UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
	private static HRESULT GetPropertyValue(
		IRawElementProviderSimple* pThis,
		UIA_PROPERTY_ID propertyId,
		VARIANT* pRetVal)
	{
		try
		{
			HRESULT result = ComHelpers.UnwrapCCW<IRawElementProviderSimple, Interface>(pThis, out Interface implementation);
			if (result.Failed)
			{
				return result;
			}

			return implementation.GetPropertyValue(propertyId, pRetVal);
		}
		catch (Exception exception)
		{
			return (HRESULT)exception.HResult;
		}
	}

	[UnmanagedCallersOnly(CallConvs = new Type[] { typeof(CallConvStdcall) })]
	private static HRESULT get_HostRawElementProvider(
		IRawElementProviderSimple* pThis,
		IRawElementProviderSimple** pRetVal)
	{
		try
		{
			HRESULT result = ComHelpers.UnwrapCCW<IRawElementProviderSimple, Interface>(pThis, out Interface implementation);
			if (result.Failed)
			{
				return result;
			}

			*pRetVal = implementation.HostRawElementProvider;
			return HRESULT.S_OK;
		}
		catch (Exception exception)
		{
			return (HRESULT)exception.HResult;
		}
	}

	internal static readonly Guid IID_Guid = new Guid(0xD6DD68D1, 0x86FD, 0x4332, 0x86, 0x66, 0x9A, 0xBE, 0xDE, 0xA2, 0xD2, 0x4C);

	[ComImport]
	[Guid("D6DD68D1-86FD-4332-8666-9ABEDEA2D24C")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[SupportedOSPlatform("windows5.1.2600")]
	internal interface Interface
	{
		ProviderOptions ProviderOptions
		{
			get;
		}
		
		[MethodImpl(MethodImplOptions.PreserveSig)]
		HRESULT GetPatternProvider(UIA_PATTERN_ID patternId, IUnknown** pRetVal);
		
		[MethodImpl(MethodImplOptions.PreserveSig)]
		HRESULT GetPropertyValue(UIA_PROPERTY_ID propertyId, VARIANT* pRetVal);
		
		IRawElementProviderSimple* HostRawElementProvider
		{
			get;
		}
	}

	internal struct Vtbl
	{
		internal unsafe delegate* unmanaged[Stdcall]<IRawElementProviderSimple*, Guid*, void**, HRESULT> QueryInterface_1;
		internal unsafe delegate* unmanaged[Stdcall]<IRawElementProviderSimple*, uint> AddRef_2;
		internal unsafe delegate* unmanaged[Stdcall]<IRawElementProviderSimple*, uint> Release_3;
		internal unsafe delegate* unmanaged[Stdcall]<IRawElementProviderSimple*, ProviderOptions*, HRESULT> get_ProviderOptions_4;
		internal unsafe delegate* unmanaged[Stdcall]<IRawElementProviderSimple*, UIA_PATTERN_ID, IUnknown**, HRESULT> GetPatternProvider_5;
		internal unsafe delegate* unmanaged[Stdcall]<IRawElementProviderSimple*, UIA_PROPERTY_ID, VARIANT*, HRESULT> GetPropertyValue_6;
		internal unsafe delegate* unmanaged[Stdcall]<IRawElementProviderSimple*, IRawElementProviderSimple**, HRESULT> get_HostRawElementProvider_7;
	}
}
