using System;
using Windows.Win32.Foundation;
using Windows.Win32.Graphics.Gdi;

namespace Windows.Win32
{
    /// <summary>
    /// Extension to DeleteObject safe handle wrapper for HBITMAP handle clean up.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR"),]
    internal class DeleteObjectHBITMAPSafeHandle :
        DeleteObjectSafeHandle
    {
        internal DeleteObjectHBITMAPSafeHandle() : base(INVALID_HANDLE_VALUE, true)
        {
        }

        internal DeleteObjectHBITMAPSafeHandle(nint preexistingHandle, bool ownsHandle = true) :
            base(INVALID_HANDLE_VALUE, ownsHandle)
        {
            SetHandle(preexistingHandle);
        }

        /// <inheritdoc/>
        public override bool IsInvalid => handle.ToInt64() == -1 || handle.ToInt64() == 0;

        /// <summary>
        /// Gets the value of this handle without safety checks.
        /// </summary>
        /// <value>
        /// The wrapped <see cref="Graphics.Gdi.HBITMAP"/> handle instance.
        /// This property is not thread-safe: prefer <see cref="Lease"/> unless you need the same value when the instance is already protected.
        /// </value>
        [NativeOwnership("DeleteObject", false),]
        internal unsafe Graphics.Gdi.HBITMAP DangerousValue => new Graphics.Gdi.HBITMAP((void*)DangerousGetHandle());

        /// <summary>
        /// Creates a safety wrapper around the usage of the <see cref="HBITMAP"/> exposed from this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="HBITMAP"/> lease scope wrapper instance.
        /// </returns>
        internal LeaseScope Lease() => new (this);

        private static readonly nint INVALID_HANDLE_VALUE = new global::System.IntPtr(-1L);

        [NativeOwnership("DeleteObject", true),]
        internal ref struct LeaseScope
        {
            private DeleteObjectHBITMAPSafeHandle owner;

#pragma warning disable CSWIN32002
            internal LeaseScope(DeleteObjectHBITMAPSafeHandle owner)
            {
                this.owner = null!;
                var success = false;
                try
                {
                    owner.DangerousAddRef(ref success);
                    this.owner = owner;
                }
                catch
                {
                    if (success)
                    {
                        owner.DangerousRelease();
                    }

                    throw;
                }
            }
#pragma warning restore CSWIN32002

            /// <summary>
            /// Gets the wrapped <see cref="HBITMAP"/> handle instance.
            /// </summary>
            [NativeOwnership("DeleteObject", false),]
            public readonly Graphics.Gdi.HBITMAP Value
            {
                get
                {
                    var h = owner;
                    if (h is null)
                    {
                        throw new ObjectDisposedException(nameof(LeaseScope));
                    }

                    return h.DangerousValue;
                }
            }

            /// <summary>
            /// Ends the lease protection on the safe handle.
            /// </summary>
            public void Dispose()
            {
                var h = this.owner;
                this.owner = null!;
                if (h is not null)
                {
                    h.DangerousRelease();
                }
            }
        }
    }
}
