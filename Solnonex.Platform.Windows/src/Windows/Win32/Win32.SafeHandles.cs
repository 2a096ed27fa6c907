using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

namespace Windows.Win32
{
    /// <summary>
    /// Owns a GDI object and deletes it when released. Zero and -1 both count as no object.
    /// </summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal class DeleteObjectSafeHandle : SafeHandle
    {
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);

        internal DeleteObjectSafeHandle() : base(INVALID_HANDLE_VALUE, true)
        {
        }

        internal DeleteObjectSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
        {
            this.SetHandle(preexistingHandle);
        }

        public override bool IsInvalid => this.handle.ToInt64() == -1L || this.handle.ToInt64() == 0L;

        protected override bool ReleaseHandle() => PInvoke.DeleteObject((global::Windows.Win32.Graphics.Gdi.HGDIOBJ)this.handle);
    }

    /// <summary>Frees a module reference with FreeLibrary when released, unless created as not owning.</summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal class FreeLibrarySafeHandle : SafeHandle
    {
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);

        internal FreeLibrarySafeHandle() : base(INVALID_HANDLE_VALUE, true)
        {
        }

        internal FreeLibrarySafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
        {
            this.SetHandle(preexistingHandle);
        }

        public override bool IsInvalid => this.handle.ToInt64() == -1L || this.handle.ToInt64() == 0L;

        protected override bool ReleaseHandle() => PInvoke.FreeLibrary((global::Windows.Win32.Foundation.HMODULE)this.handle);
    }

    /// <summary>Destroys a cursor when released, unless created as not owning (shared system cursors).</summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal class DestroyCursorSafeHandle : SafeHandle
    {
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);

        internal DestroyCursorSafeHandle() : base(INVALID_HANDLE_VALUE, true)
        {
        }

        internal DestroyCursorSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
        {
            this.SetHandle(preexistingHandle);
        }

        public override bool IsInvalid => this.handle.ToInt64() == -1L || this.handle.ToInt64() == 0L;

        protected override bool ReleaseHandle() => PInvoke.DestroyCursor((global::Windows.Win32.UI.WindowsAndMessaging.HCURSOR)this.handle);
    }

    /// <summary>Frees a BSTR with SysFreeString when released.</summary>
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal class SysFreeStringSafeHandle : SafeHandle
    {
        private static readonly IntPtr INVALID_HANDLE_VALUE = new IntPtr(-1L);

        internal SysFreeStringSafeHandle() : base(INVALID_HANDLE_VALUE, true)
        {
        }

        internal SysFreeStringSafeHandle(IntPtr preexistingHandle, bool ownsHandle = true) : base(INVALID_HANDLE_VALUE, ownsHandle)
        {
            this.SetHandle(preexistingHandle);
        }

        public override bool IsInvalid => this.handle.ToInt64() == -1L || this.handle.ToInt64() == 0L;

        protected override unsafe bool ReleaseHandle()
        {
            PInvoke.SysFreeString((global::Windows.Win32.Foundation.BSTR)(char*)this.handle);
            return true;
        }
    }
}
