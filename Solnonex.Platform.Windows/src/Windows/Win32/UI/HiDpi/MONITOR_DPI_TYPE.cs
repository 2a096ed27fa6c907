using System.CodeDom.Compiler;

namespace Windows.Win32.UI.HiDpi;

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum MONITOR_DPI_TYPE : int
{
    MDT_EFFECTIVE_DPI = 0,
    MDT_ANGULAR_DPI = 1,
    MDT_RAW_DPI = 2,
    MDT_DEFAULT = 0,
}
