using System.CodeDom.Compiler;

namespace Windows.Win32.Graphics.Dwm;

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum DWMWINDOWATTRIBUTE
{
    /// <summary>Read as a 32-bit value; nonzero when DWM hides the window from view.</summary>
    DWMWA_CLOAKED = 14,
}
