using System.Runtime.InteropServices;
using Solnonex.Core.Platform;
using global::Windows.Win32;
using global::Windows.Win32.UI.Input.KeyboardAndMouse;

namespace Solnonex.Platform.Windows.Input;

/// <summary>
/// Synthesizes mouse and keyboard input with SendInput. Positions are physical screen pixels, the
/// same space as the display bounds.
/// </summary>
public sealed class WindowsInputController : IInputController
{
    /// <summary>One notch of a standard wheel.</summary>
    private const int WheelDelta = 120;

    public void MoveCursor(PixelPoint point) =>
        // SetCursorPos places the pointer on the exact pixel; an absolute SendInput move would be
        // rounded through the 0-65535 normalized range.
        PInvoke.SetCursorPos((int)Math.Round(point.X), (int)Math.Round(point.Y));

    public void MouseDown(MouseButton button) => SendMouse(
        button == MouseButton.Right ? MOUSE_EVENT_FLAGS.MOUSEEVENTF_RIGHTDOWN : MOUSE_EVENT_FLAGS.MOUSEEVENTF_LEFTDOWN, 0);

    public void MouseUp(MouseButton button) => SendMouse(
        button == MouseButton.Right ? MOUSE_EVENT_FLAGS.MOUSEEVENTF_RIGHTUP : MOUSE_EVENT_FLAGS.MOUSEEVENTF_LEFTUP, 0);

    /// <summary>
    /// A positive wheel delta turns the wheel away from the user: the view moves up and the content
    /// down, as positive signed lines ask ("up" in AdaptiveScrollStep). +3 lines becomes +360.
    /// </summary>
    public void WheelLines(int signedLines) =>
        SendMouse(MOUSE_EVENT_FLAGS.MOUSEEVENTF_WHEEL, signedLines * WheelDelta);

    public void KeyDown(ushort virtualKey) => SendKey(virtualKey, keyUp: false);

    public void KeyUp(ushort virtualKey) => SendKey(virtualKey, keyUp: true);

    /// <summary>A scalar outside the BMP goes out as its two UTF-16 surrogates, each pressed and released.</summary>
    public void TypeUnicodeScalar(string scalar)
    {
        if (string.IsNullOrEmpty(scalar))
        {
            return;
        }

        var inputs = new INPUT[scalar.Length * 2];
        for (var index = 0; index < scalar.Length; index++)
        {
            inputs[index * 2] = Keyboard(0, scalar[index], KEYBD_EVENT_FLAGS.KEYEVENTF_UNICODE);
            inputs[index * 2 + 1] = Keyboard(0, scalar[index], KEYBD_EVENT_FLAGS.KEYEVENTF_UNICODE | KEYBD_EVENT_FLAGS.KEYEVENTF_KEYUP);
        }
        Send(inputs);
    }

    public PixelPoint? CursorPosition() =>
        PInvoke.GetCursorPos(out var point) ? new PixelPoint(point.X, point.Y) : null;

    private static void SendMouse(MOUSE_EVENT_FLAGS flags, int data)
    {
        INPUT input = new() { type = INPUT_TYPE.INPUT_MOUSE };
        input.Anonymous.mi = new MOUSEINPUT { dwFlags = flags, mouseData = data };
        Send([input]);
    }

    /// <summary>
    /// The scan code is sent with the virtual key. The extended form of the mapping carries 0xE0 or
    /// 0xE1 in its high byte for keys such as the arrows, which then need the extended flag to stay
    /// apart from their numeric-keypad twins.
    /// </summary>
    private static void SendKey(ushort virtualKey, bool keyUp)
    {
        var scan = PInvoke.MapVirtualKey(virtualKey, MAP_VIRTUAL_KEY_TYPE.MAPVK_VK_TO_VSC_EX);
        var flags = keyUp ? KEYBD_EVENT_FLAGS.KEYEVENTF_KEYUP : 0;
        if ((scan & 0xFF00) is 0xE000 or 0xE100)
        {
            flags |= KEYBD_EVENT_FLAGS.KEYEVENTF_EXTENDEDKEY;
        }
        Send([Keyboard(virtualKey, (ushort)(scan & 0xFF), flags)]);
    }

    private static INPUT Keyboard(ushort virtualKey, ushort scan, KEYBD_EVENT_FLAGS flags)
    {
        INPUT input = new() { type = INPUT_TYPE.INPUT_KEYBOARD };
        input.Anonymous.ki = new KEYBDINPUT { wVk = virtualKey, wScan = scan, dwFlags = flags };
        return input;
    }

    private static void Send(INPUT[] inputs)
    {
        // A blocked desktop (UAC prompt, lock screen) injects fewer events than asked; there is no
        // one to report that to here, and the next screenshot shows the outcome.
        PInvoke.SendInput(inputs, Marshal.SizeOf<INPUT>());
    }
}
