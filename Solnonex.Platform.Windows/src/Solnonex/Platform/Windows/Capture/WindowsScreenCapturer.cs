using System.Runtime.InteropServices;
using Solnonex.Core.Platform;
using Solnonex.Platform.Windows.Display;
using global::Windows.Win32;
using global::Windows.Win32.Foundation;
using global::Windows.Win32.Graphics.Gdi;
using global::Windows.Win32.UI.WindowsAndMessaging;

namespace Solnonex.Platform.Windows.Capture;

/// <summary>
/// Copies the main display with GDI into a 32-bit top-down DIB and draws the cursor into it, so the
/// image shows the pointer where the user sees it.
/// </summary>
public sealed class WindowsScreenCapturer : IScreenCapturer
{
    private readonly WindowsDisplay display = new();

    public unsafe RawScreenImage? CaptureMainDisplay()
    {
        var bounds = display.MainDisplayBounds;
        var x = (int)bounds.X;
        var y = (int)bounds.Y;
        var width = (int)bounds.Width;
        var height = (int)bounds.Height;
        if (width <= 0 || height <= 0)
        {
            return null;
        }

        var screenDc = PInvoke.GetDC(HWND.Null);
        if (screenDc.IsNull)
        {
            return null;
        }

        HDC memoryDc = default;
        HBITMAP bitmap = default;
        HGDIOBJ previous = default;
        try
        {
            memoryDc = PInvoke.CreateCompatibleDC(screenDc);
            void* pixels = null;
            // Top-down, the row order RawScreenImage carries.
            bitmap = PInvoke.CreateTopDownDIBSection(memoryDc, width, height, &pixels);
            if (memoryDc.IsNull || bitmap.IsNull || pixels == null)
            {
                return null;
            }

            previous = PInvoke.SelectObject(memoryDc, bitmap);
            // Without CAPTUREBLT, layered windows (the vignette and the stop button) stay out of the
            // screenshot the model reads.
            if (!PInvoke.BitBlt(memoryDc, 0, 0, width, height, screenDc, x, y, ROP_CODE.SRCCOPY))
            {
                return null;
            }

            DrawCursor(memoryDc, x, y);

            var bgra = new byte[width * height * 4];
            Marshal.Copy((IntPtr)pixels, bgra, 0, bgra.Length);
            return new RawScreenImage(bgra, width, height, display.MainDisplayScale, bounds);
        }
        finally
        {
            if (!previous.IsNull)
            {
                PInvoke.SelectObject(memoryDc, previous);
            }
            if (!bitmap.IsNull)
            {
                PInvoke.DeleteObject(bitmap);
            }
            if (!memoryDc.IsNull)
            {
                PInvoke.DeleteDC(memoryDc);
            }
            PInvoke.ReleaseDC(HWND.Null, screenDc);
        }
    }

    /// <summary>
    /// Draws the current cursor with its hotspot on the cursor position. The cursor handle is the
    /// shared system one and is not destroyed; only the bitmaps GetIconInfo hands out are deleted.
    /// </summary>
    private static unsafe void DrawCursor(HDC target, int originX, int originY)
    {
        var cursor = new CURSORINFO { cbSize = (uint)Marshal.SizeOf<CURSORINFO>() };
        if (!PInvoke.GetCursorInfo(ref cursor)
            || (cursor.flags & CURSORINFO_FLAGS.CURSOR_SHOWING) == 0
            || cursor.hCursor.IsNull)
        {
            return;
        }

        ICONINFO icon;
        if (!PInvoke.GetIconInfo(cursor.hCursor, &icon))
        {
            return;
        }

        try
        {
            PInvoke.DrawIconEx(
                target,
                cursor.ptScreenPos.X - (int)icon.xHotspot - originX,
                cursor.ptScreenPos.Y - (int)icon.yHotspot - originY,
                cursor.hCursor, 0, 0, 0, default(HBRUSH), DI_FLAGS.DI_NORMAL | DI_FLAGS.DI_DEFAULTSIZE);
        }
        finally
        {
            if (!icon.hbmMask.IsNull) PInvoke.DeleteObject(icon.hbmMask);
            if (!icon.hbmColor.IsNull) PInvoke.DeleteObject(icon.hbmColor);
        }
    }
}
