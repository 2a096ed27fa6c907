using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.InteropServices;
using SkiaSharp;
using Windows.Win32;
using Windows.Win32.Foundation;
using Windows.Win32.Graphics.Gdi;
using Windows.Win32.System.LibraryLoader;
using Windows.Win32.UI.WindowsAndMessaging;

namespace Solnonex.Platform.Windows.Overlay;

/// <summary>
/// Per-pixel alpha layered window backed by a 32-bit DIB that Skia draws into, presented with
/// UpdateLayeredWindow. Created hidden and inactive; position and size are fixed at creation.
/// </summary>
[SuppressMessage("Interoperability", "CA1416", Justification = "Solnonex is Windows-only.")]
[SuppressMessage("Interoperability", "CA2000", Justification = "Window owns its GDI and Skia resources until disposed.")]
internal sealed unsafe partial class LayeredWindow : IDisposable
{
    private const string ClassName = "SolnonexLayeredWindow";
    private const byte BlendSourceOver = 0;
    private const byte BlendPerPixelAlpha = 0x01;
    /// <summary>
    /// Static state is not locked; it assumes all windows are created and destroyed on one thread.
    /// </summary>
    private static bool isClassRegistered;
    /// <summary>
    /// Maps native handles back to instances, because the static unmanaged window procedure cannot
    /// capture state.
    /// </summary>
    private static readonly Dictionary<IntPtr, LayeredWindow> Instances = new();

    private readonly Action? onClick;
    private readonly int width;
    private readonly int height;
    private readonly int x;
    private readonly int y;

    private HWND window;
    private HDC memoryDc;
    private HBITMAP bitmap;
    private HGDIOBJ previousObject;
    private void* bits;

    /// <summary>Creates the window; <paramref name="clickThrough"/> makes mouse input pass through to the windows behind it.</summary>
    public LayeredWindow(int x, int y, int width, int height, bool clickThrough, Action? onClick = null)
    {
        this.x = x;
        this.y = y;
        this.width = width;
        this.height = height;
        this.onClick = onClick;

        RegisterClassOnce();
        var exStyle = WINDOW_EX_STYLE.WS_EX_TOPMOST | WINDOW_EX_STYLE.WS_EX_TOOLWINDOW |
            WINDOW_EX_STYLE.WS_EX_LAYERED | WINDOW_EX_STYLE.WS_EX_NOACTIVATE;
        // WS_EX_TRANSPARENT together with WS_EX_LAYERED lets mouse hits fall through to the
        // windows underneath.
        if (clickThrough) exStyle |= WINDOW_EX_STYLE.WS_EX_TRANSPARENT;

        fixed (char* className = ClassName)
        {
            window = PInvoke.CreateWindowEx(
                exStyle,
                className,
                className,
                WINDOW_STYLE.WS_POPUP,
                x, y, width, height,
                HWND.Null, HMENU.Null,
                PInvoke.GetModuleHandle(default(PCWSTR)),
                lpParam: null);
        }

        if (window.IsNull)
            throw new InvalidOperationException("Could not create the overlay window.");

        // Registered before CreateBitmap; if CreateBitmap throws, the entry and the window remain
        // until Dispose is called.
        Instances[(nint)window.Value] = this;
        CreateBitmap();
    }

    /// <summary>Runs <paramref name="draw"/> against a Skia canvas wrapping the window's DIB, after clearing it to transparent.</summary>
    public void Render(Action<SKCanvas> draw)
    {
        // The surface writes straight into the DIB memory. A premultiplied BGRA layout with a
        // stride of width × 4 matches the 32-bit top-down DIB that UpdateLayeredWindow expects for
        // per-pixel alpha.
        using var surface = SKSurface.Create(
            new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Premul),
            (IntPtr)bits,
            width * 4);
        // Clearing is required because Present pushes every DIB pixel, so old pixels would
        // otherwise remain.
        surface.Canvas.Clear(SKColors.Transparent);
        draw(surface.Canvas);
        surface.Canvas.Flush();
    }

    /// <summary>Pushes the current DIB contents to the layered window at the given global opacity.</summary>
    public void Present(double opacity)
    {
        var point = new Point(x, y);
        var size = new SIZE(width, height);
        var source = new Point(0, 0);
        var blend = Blend(opacity);
        // The DIB goes on screen only here; Render alone changes nothing visible.
        PInvoke.UpdateLayeredWindow(window, default, &point, &size, memoryDc, &source, default, &blend, UPDATE_LAYERED_WINDOW_FLAGS.ULW_ALPHA);
    }

    /// <summary>
    /// Changes the global opacity by pushing the DIB again: the opacity-only form of
    /// UpdateLayeredWindow (no source DC) is not applied everywhere (Wine keeps the old opacity).
    /// </summary>
    public void SetOpacity(double opacity) => Present(opacity);

    /// <summary>Shows the window without activating it.</summary>
    public void Show()
    {
        PInvoke.ShowWindow(window, SHOW_WINDOW_CMD.SW_SHOWNOACTIVATE);
        // Re-asserting HWND_TOPMOST puts the window back above other topmost windows raised since
        // it was created.
        PInvoke.SetWindowPos(window, HWND.HWND_TOPMOST, 0, 0, 0, 0,
            SET_WINDOW_POS_FLAGS.SWP_NOACTIVATE | SET_WINDOW_POS_FLAGS.SWP_NOMOVE | SET_WINDOW_POS_FLAGS.SWP_NOSIZE);
    }

    /// <summary>Destroys the window and releases GDI resources.</summary>
    public void Dispose()
    {
        if (!window.IsNull)
        {
            Instances.Remove((nint)window.Value);
            PInvoke.DestroyWindow(window);
            window = default;
        }

        if (!memoryDc.IsNull)
        {
            // The original bitmap is selected back first; GDI cannot delete a bitmap that is still
            // selected into a DC.
            PInvoke.SelectObject(memoryDc, previousObject);
            PInvoke.DeleteDC(memoryDc);
            memoryDc = default;
        }

        if (!bitmap.IsNull)
        {
            PInvoke.DeleteObject(bitmap);
            bitmap = default;
        }

        bits = null;
    }

    /// <summary>
    /// Registers the shared window class on first use. The hand cursor marks the stop button as
    /// clickable; click-through windows never show a cursor of their own.
    /// </summary>
    private static void RegisterClassOnce()
    {
        if (isClassRegistered) return;

        fixed (char* className = ClassName)
        {
            var windowClass = new WNDCLASSEXW
            {
                cbSize = (uint)sizeof(WNDCLASSEXW),
                lpfnWndProc = &WindowProcedure,
                hInstance = PInvoke.GetModuleHandle(default(PCWSTR)),
                hCursor = PInvoke.LoadCursor(default, PInvoke.IDC_HAND),
                lpszClassName = className,
            };
            if (PInvoke.RegisterClassEx(&windowClass) == 0)
                throw new InvalidOperationException("Could not register the overlay window class.");
        }

        isClassRegistered = true;
    }

    private static BLENDFUNCTION Blend(double opacity) => new()
    {
        BlendOp = BlendSourceOver,
        BlendFlags = 0,
        SourceConstantAlpha = (byte)Math.Clamp(Math.Round(opacity * 255), 0, 255),
        AlphaFormat = BlendPerPixelAlpha
    };

    private void CreateBitmap()
    {
        var screenDc = PInvoke.GetDC(HWND.Null);
        try
        {
            memoryDc = PInvoke.CreateCompatibleDC(screenDc);
            void* pixels = null;
            // Top-down, so row 0 is the top row, as Skia assumes.
            bitmap = PInvoke.CreateTopDownDIBSection(memoryDc, width, height, &pixels);
            if (bitmap.IsNull || pixels == null)
                throw new InvalidOperationException("Could not create the overlay image.");

            bits = pixels;
            previousObject = PInvoke.SelectObject(memoryDc, bitmap);
        }
        finally
        {
            PInvoke.ReleaseDC(HWND.Null, screenDc);
        }
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(System.Runtime.CompilerServices.CallConvStdcall) })]
    private static LRESULT WindowProcedure(HWND handle, uint message, WPARAM wParam, LPARAM lParam)
    {
        try
        {
            // Answering MA_NOACTIVATE lets the stop button take clicks without taking focus from
            // the user's window.
            if (message == PInvoke.WM_MOUSEACTIVATE)
                return new LRESULT((nint)PInvoke.MA_NOACTIVATE);
            // Clicks fire on button release; handles without an instance fall through to default
            // processing.
            if (message == PInvoke.WM_LBUTTONUP && Instances.TryGetValue((nint)handle.Value, out var instance))
            {
                instance.onClick?.Invoke();
                return default;
            }
        }
        catch (Exception)
        {
            // Ignored: message handling must never unwind into unmanaged code.
        }

        return PInvoke.DefWindowProc(handle, message, wParam, lParam);
    }
}
