using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;

namespace Windows.Win32
{
    /// <summary>
    /// Marks a COM interface struct that carries its interface ID, as its GuidAttribute and its
    /// IID_Guid field.
    /// </summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal interface IComIID
    {
    }

    /// <summary>Marks a COM interface struct whose first field points at a native function table.</summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal interface IVTable
    {
    }

    /// <summary>Ties a COM interface struct to the Vtbl struct that lays out its function table.</summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal interface IVTable<TComInterface, TVTable> : IVTable
        where TVTable : unmanaged
        where TComInterface : unmanaged, IVTable<TComInterface, TVTable>
    {
    }

    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal static class ComHelpers
    {
        /// <summary>
        /// Maps the interface pointer native code called on back to the managed object whose
        /// COM-callable wrapper it is. An object that does not implement the interface yields
        /// E_NOINTERFACE and a null object.
        /// </summary>
        internal static unsafe HRESULT UnwrapCCW<TComInterface, TInterface>(TComInterface* @this, out TInterface @object)
            where TComInterface : unmanaged
            where TInterface : class
        {
            object? obj = ComWrappers.ComInterfaceDispatch.GetInstance<object>((ComWrappers.ComInterfaceDispatch*)@this);
            if (obj is TInterface objTyped)
            {
                @object = objTyped;
                return HRESULT.S_OK;
            }

            @object = null!;
            return HRESULT.E_NOINTERFACE;
        }
    }

    /// <summary>
    /// Names the function that frees what the marked member hands out, and whether the member
    /// hands out ownership (true) or only a borrowed value (false).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Struct | AttributeTargets.Class, AllowMultiple = false)]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal sealed class NativeOwnershipAttribute : Attribute
    {
        internal NativeOwnershipAttribute(string releaseMethod, bool ownsValue)
        {
            this.ReleaseMethod = releaseMethod;
            this.OwnsValue = ownsValue;
        }

        internal string ReleaseMethod { get; }

        internal bool OwnsValue { get; }
    }

    /// <summary>
    /// The trailing array of a variable-length native struct: one element is declared, the rest
    /// follow it in the same allocation.
    /// </summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal struct VariableLengthInlineArray<T>
        where T : unmanaged
    {
        internal T e0;

        internal ref T this[int index]
        {
            [UnscopedRef]
            get => ref Unsafe.Add(ref this.e0, index);
        }
    }
}
