using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;

namespace Windows.Win32.UI.Input.KeyboardAndMouse;

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
[Flags]
internal enum KEYBD_EVENT_FLAGS : uint
{
    KEYEVENTF_EXTENDEDKEY = 1u,
    KEYEVENTF_KEYUP = 2u,
    KEYEVENTF_SCANCODE = 8u,
    KEYEVENTF_UNICODE = 4u,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum MAP_VIRTUAL_KEY_TYPE : uint
{
    MAPVK_VK_TO_VSC = 0u,
    MAPVK_VSC_TO_VK = 1u,
    MAPVK_VK_TO_CHAR = 2u,
    MAPVK_VSC_TO_VK_EX = 3u,
    MAPVK_VK_TO_VSC_EX = 4u,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal struct HARDWAREINPUT
{
    public uint uMsg;
    public ushort wParamL;
    public ushort wParamH;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal struct INPUT
{
    public INPUT_TYPE type;
    public _Anonymous_e__Union Anonymous;

    [StructLayout(LayoutKind.Explicit)]
    [GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
    internal struct _Anonymous_e__Union
    {
        [FieldOffset(0)]
        public MOUSEINPUT mi;
        [FieldOffset(0)]
        public KEYBDINPUT ki;
        [FieldOffset(0)]
        public HARDWAREINPUT hi;
    }
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal enum INPUT_TYPE : uint
{
    INPUT_MOUSE = 0u,
    INPUT_KEYBOARD = 1u,
    INPUT_HARDWARE = 2u,
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal struct MOUSEINPUT
{
    public int dx;
    public int dy;
    /// <summary>With MOUSEEVENTF_WHEEL, the signed wheel movement in multiples of 120 per line; positive turns away from the user.</summary>
    public int mouseData;
    public MOUSE_EVENT_FLAGS dwFlags;
    public uint time;
    public nuint dwExtraInfo;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
internal struct KEYBDINPUT
{
    public ushort wVk;
    /// <summary>With KEYEVENTF_UNICODE, the UTF-16 code unit to type; wVk is then zero.</summary>
    public ushort wScan;
    public KEYBD_EVENT_FLAGS dwFlags;
    public uint time;
    public nuint dwExtraInfo;
}

[GeneratedCode("Microsoft.Windows.CsWin32", "0.3.367+6f33343024.RR")]
[Flags]
internal enum MOUSE_EVENT_FLAGS : uint
{
    MOUSEEVENTF_MOVE = 1u,
    MOUSEEVENTF_LEFTDOWN = 2u,
    MOUSEEVENTF_LEFTUP = 4u,
    MOUSEEVENTF_RIGHTDOWN = 8u,
    MOUSEEVENTF_RIGHTUP = 16u,
    MOUSEEVENTF_WHEEL = 2048u,
}
