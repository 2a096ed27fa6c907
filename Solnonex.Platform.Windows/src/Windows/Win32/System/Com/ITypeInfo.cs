using System;
using System.Buffers;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;
using Windows.Win32.System.Variant;

namespace Windows.Win32.System.Com
{
	[Guid("00020401-0000-0000-C000-000000000046")]
	[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
	internal unsafe partial struct ITypeInfo : IVTable<ITypeInfo, ITypeInfo.Vtbl>, IVTable, IComIID
	{
		private void** lpVtbl;
		internal static readonly Guid IID_Guid = new Guid(0x00020401, 0x0000, 0x0000, 0xc0, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x46);

		internal HRESULT QueryInterface<T>(out T* ppvObject)
			where T : unmanaged
		{
			Guid guid = typeof(T).GUID;
			void* pUnk;
			var __result = QueryInterface(&guid, &pUnk);
			ppvObject = (T*)pUnk;
			return __result;
		}

		[OverloadResolutionPriority(1)]
		internal void GetTypeAttr(out TYPEATTR* ppTypeAttr)
		{
			fixed (TYPEATTR** ppTypeAttrLocal = &ppTypeAttr)
			{
				this.GetTypeAttr(ppTypeAttrLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetTypeAttr(ITypeInfo* pThis, TYPEATTR** ppTypeAttr)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetTypeAttr(ppTypeAttr);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetTypeComp(ITypeInfo* pThis, ITypeComp** ppTComp)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetTypeComp(ppTComp);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void GetFuncDesc(uint index, out FUNCDESC* ppFuncDesc)
		{
			fixed (FUNCDESC** ppFuncDescLocal = &ppFuncDesc)
			{
				this.GetFuncDesc(index, ppFuncDescLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetFuncDesc(ITypeInfo* pThis, uint index, FUNCDESC** ppFuncDesc)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetFuncDesc(index, ppFuncDesc);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void GetVarDesc(uint index, out VARDESC* ppVarDesc)
		{
			fixed (VARDESC** ppVarDescLocal = &ppVarDesc)
			{
				this.GetVarDesc(index, ppVarDescLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetVarDesc(ITypeInfo* pThis, uint index, VARDESC** ppVarDesc)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetVarDesc(index, ppVarDesc);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		internal void GetNames(int memid, Span<BSTR> rgBstrNames, out uint pcNames)
		{
			fixed (uint* pcNamesLocal = &pcNames)
			fixed (BSTR* rgBstrNamesLocal = &rgBstrNames.GetPinnableReference())
			{
				this.GetNames(memid, rgBstrNamesLocal, (uint)rgBstrNames.Length, pcNamesLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetNames(ITypeInfo* pThis, int memid, BSTR* rgBstrNames, uint cMaxNames, uint* pcNames)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetNames(memid, rgBstrNames, cMaxNames, pcNames);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void GetRefTypeOfImplType(uint index, out uint pRefType)
		{
			fixed (uint* pRefTypeLocal = &pRefType)
			{
				this.GetRefTypeOfImplType(index, pRefTypeLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetRefTypeOfImplType(ITypeInfo* pThis, uint index, uint* pRefType)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetRefTypeOfImplType(index, pRefType);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void GetImplTypeFlags(uint index, out IMPLTYPEFLAGS pImplTypeFlags)
		{
			fixed (IMPLTYPEFLAGS* pImplTypeFlagsLocal = &pImplTypeFlags)
			{
				this.GetImplTypeFlags(index, pImplTypeFlagsLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetImplTypeFlags(ITypeInfo* pThis, uint index, IMPLTYPEFLAGS* pImplTypeFlags)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetImplTypeFlags(index, pImplTypeFlags);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		internal void GetIDsOfNames(ReadOnlySpan<PWSTR> rgszNames, Span<int> pMemId)
		{
			fixed (int* pMemIdLocal = &pMemId.GetPinnableReference())
			fixed (PWSTR* rgszNamesLocal = &rgszNames.GetPinnableReference())
			{
				if (!rgszNames.IsEmpty && !pMemId.IsEmpty && rgszNames.Length != pMemId.Length)
				{
					throw new ArgumentException();
				}

				this.GetIDsOfNames(rgszNamesLocal, (uint)(pMemId.IsEmpty ? rgszNames.Length : pMemId.Length), pMemIdLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetIDsOfNames(ITypeInfo* pThis, PWSTR* rgszNames, uint cNames, int* pMemId)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetIDsOfNames(rgszNames, cNames, pMemId);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void Invoke(void* pvInstance, int memid, DISPATCH_FLAGS wFlags, ref DISPPARAMS pDispParams, out VARIANT pVarResult, out EXCEPINFO pExcepInfo, out uint puArgErr)
		{
			fixed (uint* puArgErrLocal = &puArgErr)
			fixed (EXCEPINFO* pExcepInfoLocal = &pExcepInfo)
			fixed (VARIANT* pVarResultLocal = &pVarResult)
			fixed (DISPPARAMS* pDispParamsLocal = &pDispParams)
			{
				this.Invoke(pvInstance, memid, wFlags, pDispParamsLocal, pVarResultLocal, pExcepInfoLocal, puArgErrLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT Invoke(ITypeInfo* pThis, void* pvInstance, int memid, DISPATCH_FLAGS wFlags, DISPPARAMS* pDispParams, VARIANT* pVarResult, EXCEPINFO* pExcepInfo, uint* puArgErr)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.Invoke(pvInstance, memid, wFlags, pDispParams, pVarResult, pExcepInfo, puArgErr);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void GetDocumentation(int memid, out SysFreeStringSafeHandle pBstrName, out SysFreeStringSafeHandle pBstrDocString, out uint pdwHelpContext, out SysFreeStringSafeHandle pBstrHelpFile)
		{
			fixed (uint* pdwHelpContextLocal = &pdwHelpContext)
			{
				pBstrName = new SysFreeStringSafeHandle((nint)0, true);
				pBstrDocString = new SysFreeStringSafeHandle((nint)0, true);
				pBstrHelpFile = new SysFreeStringSafeHandle((nint)0, true);
				BSTR pBstrNamelocal = default;
				BSTR pBstrDocStringlocal = default;
				BSTR pBstrHelpFilelocal = default;
				this.GetDocumentation(memid, &pBstrNamelocal, &pBstrDocStringlocal, pdwHelpContextLocal, &pBstrHelpFilelocal);
				Marshal.InitHandle(pBstrName, (nint)pBstrNamelocal.Value);
				Marshal.InitHandle(pBstrDocString, (nint)pBstrDocStringlocal.Value);
				Marshal.InitHandle(pBstrHelpFile, (nint)pBstrHelpFilelocal.Value);
			}
		}

		internal void GetDocumentation(int memid, out uint pdwHelpContext)
		{
			fixed (uint* pdwHelpContextLocal = &pdwHelpContext)
			{
				this.GetDocumentation(memid, null, null, pdwHelpContextLocal, null);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetDocumentation(ITypeInfo* pThis, int memid, [Optional] BSTR* pBstrName, [Optional] BSTR* pBstrDocString, uint* pdwHelpContext, [Optional] BSTR* pBstrHelpFile)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetDocumentation(memid, pBstrName, pBstrDocString, pdwHelpContext, pBstrHelpFile);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void GetDllEntry(int memid, INVOKEKIND invKind, out SysFreeStringSafeHandle pBstrDllName, out SysFreeStringSafeHandle pBstrName, out ushort pwOrdinal)
		{
			fixed (ushort* pwOrdinalLocal = &pwOrdinal)
			{
				pBstrDllName = new SysFreeStringSafeHandle((nint)0, true);
				pBstrName = new SysFreeStringSafeHandle((nint)0, true);
				BSTR pBstrDllNamelocal = default;
				BSTR pBstrNamelocal = default;
				this.GetDllEntry(memid, invKind, &pBstrDllNamelocal, &pBstrNamelocal, pwOrdinalLocal);
				Marshal.InitHandle(pBstrDllName, (nint)pBstrDllNamelocal.Value);
				Marshal.InitHandle(pBstrName, (nint)pBstrNamelocal.Value);
			}
		}

		internal void GetDllEntry(int memid, INVOKEKIND invKind, out ushort pwOrdinal)
		{
			fixed (ushort* pwOrdinalLocal = &pwOrdinal)
			{
				this.GetDllEntry(memid, invKind, null, null, pwOrdinalLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetDllEntry(ITypeInfo* pThis, int memid, INVOKEKIND invKind, [Optional] BSTR* pBstrDllName, [Optional] BSTR* pBstrName, ushort* pwOrdinal)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetDllEntry(memid, invKind, pBstrDllName, pBstrName, pwOrdinal);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetRefTypeInfo(ITypeInfo* pThis, uint hRefType, ITypeInfo** ppTInfo)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetRefTypeInfo(hRefType, ppTInfo);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void AddressOfMember(int memid, INVOKEKIND invKind, out void* ppv)
		{
			fixed (void** ppvLocal = &ppv)
			{
				this.AddressOfMember(memid, invKind, ppvLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT AddressOfMember(ITypeInfo* pThis, int memid, INVOKEKIND invKind, void** ppv)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.AddressOfMember(memid, invKind, ppv);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		internal void CreateInstance<T>(IUnknown* pUnkOuter, out T* ppvObj)
			where T : unmanaged
		{
			Guid guid = typeof(T).GUID;
			void* pvObjLocal;
			this.CreateInstance(pUnkOuter, &guid, &pvObjLocal);
			ppvObj = (T*)pvObjLocal;
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT CreateInstance(ITypeInfo* pThis, IUnknown* pUnkOuter, Guid* riid, void** ppvObj)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.CreateInstance(pUnkOuter, riid, ppvObj);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void GetMops(int memid, out SysFreeStringSafeHandle pBstrMops)
		{
			pBstrMops = new SysFreeStringSafeHandle((nint)0, true);
			BSTR pBstrMopslocal = default;
			this.GetMops(memid, &pBstrMopslocal);
			Marshal.InitHandle(pBstrMops, (nint)pBstrMopslocal.Value);
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetMops(ITypeInfo* pThis, int memid, BSTR* pBstrMops)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetMops(memid, pBstrMops);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void GetContainingTypeLib(ITypeLib** ppTLib, out uint pIndex)
		{
			fixed (uint* pIndexLocal = &pIndex)
			{
				this.GetContainingTypeLib(ppTLib, pIndexLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static HRESULT GetContainingTypeLib(ITypeInfo* pThis, ITypeLib** ppTLib, uint* pIndex)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				if (hr.Failed)
					return hr;
				return __target.GetContainingTypeLib(ppTLib, pIndex);
			}
			catch (Exception __ex)
			{
				return (HRESULT)__ex.HResult;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void ReleaseTypeAttr(in TYPEATTR pTypeAttr)
		{
			fixed (TYPEATTR* pTypeAttrLocal = &pTypeAttr)
			{
				this.ReleaseTypeAttr(pTypeAttrLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static void ReleaseTypeAttr(ITypeInfo* pThis, TYPEATTR* pTypeAttr)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				hr.ThrowOnFailure();
				__target.ReleaseTypeAttr(pTypeAttr);
			}
			catch (Exception __ex)
			{
				const string __MessageText = "COM object threw an exception from a non-HRESULT returning method.";
				Environment.FailFast(__MessageText, __ex);
				throw;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void ReleaseFuncDesc(in FUNCDESC pFuncDesc)
		{
			fixed (FUNCDESC* pFuncDescLocal = &pFuncDesc)
			{
				this.ReleaseFuncDesc(pFuncDescLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static void ReleaseFuncDesc(ITypeInfo* pThis, FUNCDESC* pFuncDesc)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				hr.ThrowOnFailure();
				__target.ReleaseFuncDesc(pFuncDesc);
			}
			catch (Exception __ex)
			{
				const string __MessageText = "COM object threw an exception from a non-HRESULT returning method.";
				Environment.FailFast(__MessageText, __ex);
				throw;
			}
		}

		[OverloadResolutionPriority(1)]
		internal void ReleaseVarDesc(in VARDESC pVarDesc)
		{
			fixed (VARDESC* pVarDescLocal = &pVarDesc)
			{
				this.ReleaseVarDesc(pVarDescLocal);
			}
		}

		[UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
		private static void ReleaseVarDesc(ITypeInfo* pThis, VARDESC* pVarDesc)
		{
			try
			{
				var hr = ComHelpers.UnwrapCCW<ITypeInfo, Interface>(pThis, out var __target);
				hr.ThrowOnFailure();
				__target.ReleaseVarDesc(pVarDesc);
			}
			catch (Exception __ex)
			{
				const string __MessageText = "COM object threw an exception from a non-HRESULT returning method.";
				Environment.FailFast(__MessageText, __ex);
				throw;
			}
		}

		[ComImport()]
		[Guid("00020401-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		internal interface Interface
		{
			[PreserveSig]
			HRESULT GetTypeAttr(TYPEATTR** ppTypeAttr);

			[PreserveSig]
			HRESULT GetTypeComp(ITypeComp** ppTComp);

			[PreserveSig]
			HRESULT GetFuncDesc(uint index, FUNCDESC** ppFuncDesc);

			[PreserveSig]
			HRESULT GetVarDesc(uint index, VARDESC** ppVarDesc);

			[PreserveSig]
			HRESULT GetNames(int memid, BSTR* rgBstrNames, uint cMaxNames, uint* pcNames);

			[PreserveSig]
			HRESULT GetRefTypeOfImplType(uint index, uint* pRefType);

			[PreserveSig]
			HRESULT GetImplTypeFlags(uint index, IMPLTYPEFLAGS* pImplTypeFlags);

			[PreserveSig]
			HRESULT GetIDsOfNames(PWSTR* rgszNames, uint cNames, int* pMemId);

			[PreserveSig]
			HRESULT Invoke(void* pvInstance, int memid, DISPATCH_FLAGS wFlags, DISPPARAMS* pDispParams, VARIANT* pVarResult, EXCEPINFO* pExcepInfo, uint* puArgErr);

			[PreserveSig]
			HRESULT GetDocumentation(int memid, [Optional] BSTR* pBstrName, [Optional] BSTR* pBstrDocString, uint* pdwHelpContext, [Optional] BSTR* pBstrHelpFile);

			[PreserveSig]
			HRESULT GetDllEntry(int memid, INVOKEKIND invKind, [Optional] BSTR* pBstrDllName, [Optional] BSTR* pBstrName, ushort* pwOrdinal);

			[PreserveSig]
			HRESULT GetRefTypeInfo(uint hRefType, ITypeInfo** ppTInfo);

			[PreserveSig]
			HRESULT AddressOfMember(int memid, INVOKEKIND invKind, void** ppv);

			[PreserveSig]
			HRESULT CreateInstance(IUnknown* pUnkOuter, Guid* riid, void** ppvObj);

			[PreserveSig]
			HRESULT GetMops(int memid, BSTR* pBstrMops);

			[PreserveSig]
			HRESULT GetContainingTypeLib(ITypeLib** ppTLib, uint* pIndex);

			[PreserveSig]
			void ReleaseTypeAttr(TYPEATTR* pTypeAttr);

			[PreserveSig]
			void ReleaseFuncDesc(FUNCDESC* pFuncDesc);

			[PreserveSig]
			void ReleaseVarDesc(VARDESC* pVarDesc);
		}

		internal unsafe struct Vtbl
		{
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, Guid*, void**, HRESULT> QueryInterface_1;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, uint> AddRef_2;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, uint> Release_3;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, TYPEATTR**, HRESULT> GetTypeAttr_4;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, ITypeComp**, HRESULT> GetTypeComp_5;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, uint, FUNCDESC**, HRESULT> GetFuncDesc_6;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, uint, VARDESC**, HRESULT> GetVarDesc_7;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, int, BSTR*, uint, uint*, HRESULT> GetNames_8;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, uint, uint*, HRESULT> GetRefTypeOfImplType_9;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, uint, IMPLTYPEFLAGS*, HRESULT> GetImplTypeFlags_10;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, PWSTR*, uint, int*, HRESULT> GetIDsOfNames_11;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, void*, int, DISPATCH_FLAGS, DISPPARAMS*, VARIANT*, EXCEPINFO*, uint*, HRESULT> Invoke_12;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, int, BSTR*, BSTR*, uint*, BSTR*, HRESULT> GetDocumentation_13;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, int, INVOKEKIND, BSTR*, BSTR*, ushort*, HRESULT> GetDllEntry_14;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, uint, ITypeInfo**, HRESULT> GetRefTypeInfo_15;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, int, INVOKEKIND, void**, HRESULT> AddressOfMember_16;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, IUnknown*, Guid*, void**, HRESULT> CreateInstance_17;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, int, BSTR*, HRESULT> GetMops_18;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, ITypeLib**, uint*, HRESULT> GetContainingTypeLib_19;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, TYPEATTR*, void> ReleaseTypeAttr_20;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, FUNCDESC*, void> ReleaseFuncDesc_21;
			internal delegate* unmanaged[Stdcall]<ITypeInfo*, VARDESC*, void> ReleaseVarDesc_22;
		}
	}
}
