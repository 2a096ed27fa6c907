using System;
using System.Threading.Tasks;
using Solnonex.Core.Actions;

namespace Solnonex.Core.Platform;

/// <summary>Mouse buttons supported by the dispatcher.</summary>
public enum MouseButton
{
    Left,
    Right,
}

public interface IInputController
{
    /// <summary>
    /// Coordinates are top-left-origin display points.
    /// </summary>
    void MoveCursor(PixelPoint point);
    void MouseDown(MouseButton button);
    void MouseUp(MouseButton button);

    /// <summary>Positive signed lines scroll content down.</summary>
    void WheelLines(int signedLines);

    void KeyDown(ushort virtualKey);
    void KeyUp(ushort virtualKey);

    /// <summary>Post one Unicode scalar through the keyboard input stream.</summary>
    void TypeUnicodeScalar(string scalar);

    /// <summary>
    /// Null when the host cannot report the cursor position.
    /// </summary>
    PixelPoint? CursorPosition();
}

public interface IMainThread
{
    void Post(Action action);
    Task RunAsync(Func<Task> action);
}
