using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Windows.Win32.Foundation;
using Windows.Win32.System.Com;
using Windows.Win32.System.Variant;
using Windows.Win32.UI.Accessibility;

namespace Windows.Win32.UI.Accessibility {
    [Guid("D22108AA-8AC5-49A5-837B-37BBB3D7591E")]
    [SupportedOSPlatform("windows6.1")]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal partial struct IUIAutomationElement : IVTable<IUIAutomationElement, IUIAutomationElement.Vtbl>, IVTable, IComIID {
        private unsafe void** lpVtbl;

        internal static readonly Guid IID_Guid = new Guid(0xd22108aa, 0x8ac5, 0x49a5, 0x83, 0x7b, 0x37, 0xbb, 0xb3, 0xd7, 0x59, 0x1e);

        internal unsafe HRESULT QueryInterface<T>(out T* ppvObject) where T : unmanaged {
            Guid riid = typeof(T).GUID;
            void* pvObject;
            HRESULT __hr = QueryInterface(&riid, &pvObject);
            ppvObject = (T*) pvObject;
            return __hr;
        }

        [OverloadResolutionPriority(1)]
        internal unsafe void* GetCurrentPatternAs(UIA_PATTERN_ID patternId, in Guid riid) {
            fixed (Guid* riidLocal = &riid)
                return GetCurrentPatternAs(patternId, riidLocal);
        }

        [OverloadResolutionPriority(1)]
        internal unsafe void* GetCachedPatternAs(UIA_PATTERN_ID patternId, in Guid riid) {
            fixed (Guid* riidLocal = &riid)
                return GetCachedPatternAs(patternId, riidLocal);
        }

        [OverloadResolutionPriority(1)]
        internal unsafe BOOL GetClickablePoint(out Point clickable) {
            fixed (Point* clickableLocal = &clickable)
                return GetClickablePoint(clickableLocal);
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT SetFocus(IUIAutomationElement* pThis) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.SetFocus();
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetRuntimeId(IUIAutomationElement* pThis, SAFEARRAY** runtimeId) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetRuntimeId(runtimeId);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT FindFirst(IUIAutomationElement* pThis, TreeScope scope, IUIAutomationCondition* condition, IUIAutomationElement** found) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.FindFirst(scope, condition, found);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT FindAll(IUIAutomationElement* pThis, TreeScope scope, IUIAutomationCondition* condition,
            IUIAutomationElementArray** found) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.FindAll(scope, condition, found);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT FindFirstBuildCache(IUIAutomationElement* pThis, TreeScope scope, IUIAutomationCondition* condition,
            IUIAutomationCacheRequest* cacheRequest, IUIAutomationElement** found) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.FindFirstBuildCache(scope, condition, cacheRequest, found);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT FindAllBuildCache(IUIAutomationElement* pThis, TreeScope scope, IUIAutomationCondition* condition,
            IUIAutomationCacheRequest* cacheRequest, IUIAutomationElementArray** found) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.FindAllBuildCache(scope, condition, cacheRequest, found);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT BuildUpdatedCache(IUIAutomationElement* pThis, IUIAutomationCacheRequest* cacheRequest,
            IUIAutomationElement** updatedElement) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.BuildUpdatedCache(cacheRequest, updatedElement);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetCurrentPropertyValue(IUIAutomationElement* pThis, UIA_PROPERTY_ID propertyId, VARIANT* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetCurrentPropertyValue(propertyId, retVal);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetCurrentPropertyValueEx(IUIAutomationElement* pThis, UIA_PROPERTY_ID propertyId,
            BOOL ignoreDefaultValue, VARIANT* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetCurrentPropertyValueEx(propertyId, ignoreDefaultValue, retVal);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetCachedPropertyValue(IUIAutomationElement* pThis, UIA_PROPERTY_ID propertyId, VARIANT* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetCachedPropertyValue(propertyId, retVal);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetCachedPropertyValueEx(IUIAutomationElement* pThis, UIA_PROPERTY_ID propertyId, BOOL ignoreDefaultValue,
            VARIANT* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetCachedPropertyValueEx(propertyId, ignoreDefaultValue, retVal);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetCurrentPatternAs(IUIAutomationElement* pThis, UIA_PATTERN_ID patternId, Guid* riid, void** patternObject) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetCurrentPatternAs(patternId, riid, patternObject);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetCachedPatternAs(IUIAutomationElement* pThis, UIA_PATTERN_ID patternId, Guid* riid, void** patternObject) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetCachedPatternAs(patternId, riid, patternObject);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetCurrentPattern(IUIAutomationElement* pThis, UIA_PATTERN_ID patternId, IUnknown** patternObject) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetCurrentPattern(patternId, patternObject);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetCachedPattern(IUIAutomationElement* pThis, UIA_PATTERN_ID patternId, IUnknown** patternObject) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetCachedPattern(patternId, patternObject);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetCachedParent(IUIAutomationElement* pThis, IUIAutomationElement** parent) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetCachedParent(parent);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetCachedChildren(IUIAutomationElement* pThis, IUIAutomationElementArray** children) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetCachedChildren(children);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentProcessId(IUIAutomationElement* pThis, int* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentProcessId;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentControlType(IUIAutomationElement* pThis, UIA_CONTROLTYPE_ID* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *(int*) retVal = (int) ____inst.CurrentControlType;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentLocalizedControlType(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentLocalizedControlType;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentName(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentName;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentAcceleratorKey(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentAcceleratorKey;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentAccessKey(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentAccessKey;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentHasKeyboardFocus(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentHasKeyboardFocus;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentIsKeyboardFocusable(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentIsKeyboardFocusable;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentIsEnabled(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentIsEnabled;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentAutomationId(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentAutomationId;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentClassName(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentClassName;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentHelpText(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentHelpText;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentCulture(IUIAutomationElement* pThis, int* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentCulture;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentIsControlElement(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentIsControlElement;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentIsContentElement(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentIsContentElement;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentIsPassword(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentIsPassword;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentNativeWindowHandle(IUIAutomationElement* pThis, HWND* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentNativeWindowHandle;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentItemType(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentItemType;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentIsOffscreen(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentIsOffscreen;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentOrientation(IUIAutomationElement* pThis, OrientationType* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *(int*) retVal = (int) ____inst.CurrentOrientation;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentFrameworkId(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentFrameworkId;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentIsRequiredForForm(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentIsRequiredForForm;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentItemStatus(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentItemStatus;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentBoundingRectangle(IUIAutomationElement* pThis, RECT* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentBoundingRectangle;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentLabeledBy(IUIAutomationElement* pThis, IUIAutomationElement** retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentLabeledBy;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentAriaRole(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentAriaRole;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentAriaProperties(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentAriaProperties;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentIsDataValidForForm(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentIsDataValidForForm;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentControllerFor(IUIAutomationElement* pThis, IUIAutomationElementArray** retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentControllerFor;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentDescribedBy(IUIAutomationElement* pThis, IUIAutomationElementArray** retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentDescribedBy;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentFlowsTo(IUIAutomationElement* pThis, IUIAutomationElementArray** retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentFlowsTo;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CurrentProviderDescription(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CurrentProviderDescription;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedProcessId(IUIAutomationElement* pThis, int* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedProcessId;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedControlType(IUIAutomationElement* pThis, UIA_CONTROLTYPE_ID* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *(int*) retVal = (int) ____inst.CachedControlType;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedLocalizedControlType(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedLocalizedControlType;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedName(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedName;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedAcceleratorKey(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedAcceleratorKey;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedAccessKey(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedAccessKey;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedHasKeyboardFocus(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedHasKeyboardFocus;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedIsKeyboardFocusable(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedIsKeyboardFocusable;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedIsEnabled(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedIsEnabled;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedAutomationId(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedAutomationId;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedClassName(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedClassName;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedHelpText(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedHelpText;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedCulture(IUIAutomationElement* pThis, int* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedCulture;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedIsControlElement(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedIsControlElement;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedIsContentElement(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedIsContentElement;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedIsPassword(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedIsPassword;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedNativeWindowHandle(IUIAutomationElement* pThis, HWND* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedNativeWindowHandle;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedItemType(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedItemType;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedIsOffscreen(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedIsOffscreen;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedOrientation(IUIAutomationElement* pThis, OrientationType* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *(int*) retVal = (int) ____inst.CachedOrientation;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedFrameworkId(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedFrameworkId;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedIsRequiredForForm(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedIsRequiredForForm;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedItemStatus(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedItemStatus;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedBoundingRectangle(IUIAutomationElement* pThis, RECT* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedBoundingRectangle;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedLabeledBy(IUIAutomationElement* pThis, IUIAutomationElement** retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedLabeledBy;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedAriaRole(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedAriaRole;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedAriaProperties(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedAriaProperties;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedIsDataValidForForm(IUIAutomationElement* pThis, BOOL* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedIsDataValidForForm;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedControllerFor(IUIAutomationElement* pThis, IUIAutomationElementArray** retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedControllerFor;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedDescribedBy(IUIAutomationElement* pThis, IUIAutomationElementArray** retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedDescribedBy;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedFlowsTo(IUIAutomationElement* pThis, IUIAutomationElementArray** retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedFlowsTo;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT get_CachedProviderDescription(IUIAutomationElement* pThis, BSTR* retVal) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                *retVal = ____inst.CachedProviderDescription;
                return HRESULT.S_OK;
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [UnmanagedCallersOnly(CallConvs = [typeof(CallConvStdcall)])]
        static unsafe HRESULT GetClickablePoint(IUIAutomationElement* pThis, Point* clickable, BOOL* gotClickable) {
            try {
                HRESULT __hr = ComHelpers.UnwrapCCW<IUIAutomationElement, Interface>(pThis, out var ____inst);
                if (__hr.Failed)
                    return __hr;
                return ____inst.GetClickablePoint(clickable, gotClickable);
            }
            catch (Exception __ex) {
                return (HRESULT) __ex.HResult;
            }
        }

        [ComImport]
        [Guid("D22108AA-8AC5-49A5-837B-37BBB3D7591E")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        [SupportedOSPlatform("windows6.1")]
        internal interface Interface {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT SetFocus();

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetRuntimeId(SAFEARRAY** runtimeId);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT FindFirst(TreeScope scope, IUIAutomationCondition* condition, IUIAutomationElement** found);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT FindAll(TreeScope scope, IUIAutomationCondition* condition, IUIAutomationElementArray** found);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT FindFirstBuildCache(TreeScope scope, IUIAutomationCondition* condition, IUIAutomationCacheRequest* cacheRequest,
                IUIAutomationElement** found);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT FindAllBuildCache(TreeScope scope, IUIAutomationCondition* condition, IUIAutomationCacheRequest* cacheRequest,
                IUIAutomationElementArray** found);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT BuildUpdatedCache(IUIAutomationCacheRequest* cacheRequest, IUIAutomationElement** updatedElement);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetCurrentPropertyValue(UIA_PROPERTY_ID propertyId, VARIANT* retVal);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetCurrentPropertyValueEx(UIA_PROPERTY_ID propertyId, BOOL ignoreDefaultValue, VARIANT* retVal);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetCachedPropertyValue(UIA_PROPERTY_ID propertyId, VARIANT* retVal);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetCachedPropertyValueEx(UIA_PROPERTY_ID propertyId, BOOL ignoreDefaultValue, VARIANT* retVal);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetCurrentPatternAs(UIA_PATTERN_ID patternId, Guid* riid, void** patternObject);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetCachedPatternAs(UIA_PATTERN_ID patternId, Guid* riid, void** patternObject);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetCurrentPattern(UIA_PATTERN_ID patternId, IUnknown** patternObject);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetCachedPattern(UIA_PATTERN_ID patternId, IUnknown** patternObject);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetCachedParent(IUIAutomationElement** parent);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetCachedChildren(IUIAutomationElementArray** children);

            int CurrentProcessId { get; }

            UIA_CONTROLTYPE_ID CurrentControlType { get; }

            BSTR CurrentLocalizedControlType { get; }

            BSTR CurrentName { get; }

            BSTR CurrentAcceleratorKey { get; }

            BSTR CurrentAccessKey { get; }

            BOOL CurrentHasKeyboardFocus { get; }

            BOOL CurrentIsKeyboardFocusable { get; }

            BOOL CurrentIsEnabled { get; }

            BSTR CurrentAutomationId { get; }

            BSTR CurrentClassName { get; }

            BSTR CurrentHelpText { get; }

            int CurrentCulture { get; }

            BOOL CurrentIsControlElement { get; }

            BOOL CurrentIsContentElement { get; }

            BOOL CurrentIsPassword { get; }

            HWND CurrentNativeWindowHandle { get; }

            BSTR CurrentItemType { get; }

            BOOL CurrentIsOffscreen { get; }

            OrientationType CurrentOrientation { get; }

            BSTR CurrentFrameworkId { get; }

            BOOL CurrentIsRequiredForForm { get; }

            BSTR CurrentItemStatus { get; }

            RECT CurrentBoundingRectangle { get; }

            unsafe IUIAutomationElement* CurrentLabeledBy { get; }

            BSTR CurrentAriaRole { get; }

            BSTR CurrentAriaProperties { get; }

            BOOL CurrentIsDataValidForForm { get; }

            unsafe IUIAutomationElementArray* CurrentControllerFor { get; }

            unsafe IUIAutomationElementArray* CurrentDescribedBy { get; }

            unsafe IUIAutomationElementArray* CurrentFlowsTo { get; }

            BSTR CurrentProviderDescription { get; }

            int CachedProcessId { get; }

            UIA_CONTROLTYPE_ID CachedControlType { get; }

            BSTR CachedLocalizedControlType { get; }

            BSTR CachedName { get; }

            BSTR CachedAcceleratorKey { get; }

            BSTR CachedAccessKey { get; }

            BOOL CachedHasKeyboardFocus { get; }

            BOOL CachedIsKeyboardFocusable { get; }

            BOOL CachedIsEnabled { get; }

            BSTR CachedAutomationId { get; }

            BSTR CachedClassName { get; }

            BSTR CachedHelpText { get; }

            int CachedCulture { get; }

            BOOL CachedIsControlElement { get; }

            BOOL CachedIsContentElement { get; }

            BOOL CachedIsPassword { get; }

            HWND CachedNativeWindowHandle { get; }

            BSTR CachedItemType { get; }

            BOOL CachedIsOffscreen { get; }

            OrientationType CachedOrientation { get; }

            BSTR CachedFrameworkId { get; }

            BOOL CachedIsRequiredForForm { get; }

            BSTR CachedItemStatus { get; }

            RECT CachedBoundingRectangle { get; }

            unsafe IUIAutomationElement* CachedLabeledBy { get; }

            BSTR CachedAriaRole { get; }

            BSTR CachedAriaProperties { get; }

            BOOL CachedIsDataValidForForm { get; }

            unsafe IUIAutomationElementArray* CachedControllerFor { get; }

            unsafe IUIAutomationElementArray* CachedDescribedBy { get; }

            unsafe IUIAutomationElementArray* CachedFlowsTo { get; }

            BSTR CachedProviderDescription { get; }

            [MethodImpl(MethodImplOptions.PreserveSig)]
            unsafe HRESULT GetClickablePoint(Point* clickable, BOOL* gotClickable);
        }

        internal struct Vtbl {
            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, Guid*, void**, HRESULT> QueryInterface_1;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, uint> AddRef_2;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, uint> Release_3;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, HRESULT> SetFocus_4;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, SAFEARRAY**, HRESULT> GetRuntimeId_5;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, TreeScope, IUIAutomationCondition*, IUIAutomationElement**,
                HRESULT> FindFirst_6;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, TreeScope, IUIAutomationCondition*, IUIAutomationElementArray**,
                HRESULT> FindAll_7;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, TreeScope, IUIAutomationCondition*,
                IUIAutomationCacheRequest*, IUIAutomationElement**, HRESULT> FindFirstBuildCache_8;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, TreeScope, IUIAutomationCondition*,
                IUIAutomationCacheRequest*, IUIAutomationElementArray**, HRESULT> FindAllBuildCache_9;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationCacheRequest*, IUIAutomationElement**, HRESULT>
                BuildUpdatedCache_10;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PROPERTY_ID, VARIANT*, HRESULT> GetCurrentPropertyValue_11;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PROPERTY_ID, BOOL, VARIANT*, HRESULT>
                GetCurrentPropertyValueEx_12;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PROPERTY_ID, VARIANT*, HRESULT> GetCachedPropertyValue_13;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PROPERTY_ID, BOOL, VARIANT*, HRESULT>
                GetCachedPropertyValueEx_14;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PATTERN_ID, Guid*, void**, HRESULT> GetCurrentPatternAs_15;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PATTERN_ID, Guid*, void**, HRESULT> GetCachedPatternAs_16;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PATTERN_ID, IUnknown**, HRESULT> GetCurrentPattern_17;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_PATTERN_ID, IUnknown**, HRESULT> GetCachedPattern_18;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationElement**, HRESULT> GetCachedParent_19;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationElementArray**, HRESULT> GetCachedChildren_20;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, int*, HRESULT> get_CurrentProcessId_21;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_CONTROLTYPE_ID*, HRESULT> get_CurrentControlType_22;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentLocalizedControlType_23;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentName_24;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentAcceleratorKey_25;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentAccessKey_26;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CurrentHasKeyboardFocus_27;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CurrentIsKeyboardFocusable_28;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CurrentIsEnabled_29;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentAutomationId_30;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentClassName_31;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentHelpText_32;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, int*, HRESULT> get_CurrentCulture_33;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CurrentIsControlElement_34;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CurrentIsContentElement_35;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CurrentIsPassword_36;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, HWND*, HRESULT> get_CurrentNativeWindowHandle_37;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentItemType_38;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CurrentIsOffscreen_39;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, OrientationType*, HRESULT> get_CurrentOrientation_40;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentFrameworkId_41;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CurrentIsRequiredForForm_42;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentItemStatus_43;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, RECT*, HRESULT> get_CurrentBoundingRectangle_44;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationElement**, HRESULT> get_CurrentLabeledBy_45;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentAriaRole_46;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentAriaProperties_47;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CurrentIsDataValidForForm_48;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationElementArray**, HRESULT>
                get_CurrentControllerFor_49;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationElementArray**, HRESULT>
                get_CurrentDescribedBy_50;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationElementArray**, HRESULT> get_CurrentFlowsTo_51;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CurrentProviderDescription_52;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, int*, HRESULT> get_CachedProcessId_53;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, UIA_CONTROLTYPE_ID*, HRESULT> get_CachedControlType_54;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedLocalizedControlType_55;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedName_56;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedAcceleratorKey_57;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedAccessKey_58;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CachedHasKeyboardFocus_59;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CachedIsKeyboardFocusable_60;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CachedIsEnabled_61;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedAutomationId_62;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedClassName_63;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedHelpText_64;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, int*, HRESULT> get_CachedCulture_65;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CachedIsControlElement_66;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CachedIsContentElement_67;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CachedIsPassword_68;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, HWND*, HRESULT> get_CachedNativeWindowHandle_69;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedItemType_70;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CachedIsOffscreen_71;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, OrientationType*, HRESULT> get_CachedOrientation_72;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedFrameworkId_73;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CachedIsRequiredForForm_74;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedItemStatus_75;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, RECT*, HRESULT> get_CachedBoundingRectangle_76;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationElement**, HRESULT> get_CachedLabeledBy_77;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedAriaRole_78;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedAriaProperties_79;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BOOL*, HRESULT> get_CachedIsDataValidForForm_80;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationElementArray**, HRESULT> get_CachedControllerFor_81;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationElementArray**, HRESULT> get_CachedDescribedBy_82;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, IUIAutomationElementArray**, HRESULT> get_CachedFlowsTo_83;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, BSTR*, HRESULT> get_CachedProviderDescription_84;

            internal unsafe delegate* unmanaged[Stdcall]<IUIAutomationElement*, Point*, BOOL*, HRESULT> GetClickablePoint_85;
        }
    }
}
