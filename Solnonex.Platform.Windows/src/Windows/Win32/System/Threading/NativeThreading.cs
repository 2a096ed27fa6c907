using System.CodeDom.Compiler;

namespace Windows.Win32.System.Threading;

[Flags]
[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum PROCESS_ACCESS_RIGHTS : uint
{
    /// <summary>Enough for the image name and the package identity, and granted for most processes of other users too.</summary>
    PROCESS_QUERY_LIMITED_INFORMATION = 4096U,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum PROCESS_NAME_FORMAT : uint
{
    PROCESS_NAME_WIN32 = 0U,
    PROCESS_NAME_NATIVE = 1U,
}
