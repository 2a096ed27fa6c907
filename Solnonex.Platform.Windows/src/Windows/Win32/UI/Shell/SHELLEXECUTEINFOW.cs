using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using Windows.Win32.Foundation;

namespace Windows.Win32.UI.Shell;

/// <summary>cbSize must be set to the struct size; hProcess is filled only when fMask asks for it.</summary>
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal unsafe partial struct SHELLEXECUTEINFOW
{
    internal uint cbSize;
    internal uint fMask;
    internal HWND hwnd;
    internal PCWSTR lpVerb;
    internal PCWSTR lpFile;
    internal PCWSTR lpParameters;
    internal PCWSTR lpDirectory;
    internal int nShow;
    internal HINSTANCE hInstApp;
    internal void* lpIDList;
    internal PCWSTR lpClass;
    internal global::Windows.Win32.System.Registry.HKEY hkeyClass;
    internal uint dwHotKey;
    internal _Anonymous_e__Union Anonymous;
    internal HANDLE hProcess;

    [StructLayout(LayoutKind.Explicit)]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal partial struct _Anonymous_e__Union
    {
        [FieldOffset(0)]
        internal HANDLE hIcon;
        [FieldOffset(0)]
        internal HANDLE hMonitor;
    }
}
