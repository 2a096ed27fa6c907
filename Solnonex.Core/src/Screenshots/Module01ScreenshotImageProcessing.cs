/*
 * Turns a raw BGRA screen capture into a lossy WebP sized to the display. ProcessDisplayCapture
 * picks an output size, and Scale resamples with a separable Lanczos filter whose taps come from
 * BuildWeights and Lanczos. UnsharpMask then restores edge contrast, and EncodeWebP quantizes and
 * encodes. Intermediate images are three-channel float buffers (blue, green, red) rented from the
 * shared ArrayPool; each stage hands its buffer to its caller, which returns it in a finally
 * block. Rented arrays can be longer than requested, so every stage indexes by width, height and
 * Channels rather than by array length.
 */
using System.Buffers;
using System.Runtime.InteropServices;
using SkiaSharp;

namespace Solnonex.Core.Screenshots;

public static class Module01ScreenshotImageProcessing
{
    private const double MaxTargetWidth = 2000;
    /// <summary>
    /// A display 1710 points wide maps to 1500 output pixels, and other widths scale by the same
    /// ratio (about 0.877) until MaxTargetWidth caps them.
    /// </summary>
    private const double ReferencePointWidth = 1710;
    private const double ReferenceTargetWidth = 1500;
    private const int WebPQuality = 80;
    private const int LanczosLobes = 3;
    private const double UnsharpRadius = 0.6;
    private const double UnsharpIntensity = 0.8;
    /// <summary>
    /// Float buffers keep blue, green and red only; alpha is dropped on reading and written back as
    /// opaque on encode.
    /// </summary>
    private const int Channels = 3;

    public static (byte[] ImageData, int Width, int Height) ProcessDisplayCapture(
        Solnonex.Core.Platform.RawScreenImage image,
        double displayPointWidth)
    {
        // Rejects empty sizes and a pixel buffer too short for 4 bytes per pixel, so later
        // indexing cannot run past the source.
        if (image.Width <= 0 || image.Height <= 0 || image.Bgra.Length < image.Width * image.Height * 4)
            throw new InvalidOperationException("Screenshot image conversion failed.");
        // Example: a 3420x2214 capture of a 1710-point display gives target 1500 and scale
        // 1500/3420 ≈ 0.4386, so the output is 1500x971 (971.05 rounded); a 2500-point display
        // would ask for about 2193 and is capped at 2000.
        var target = Math.Min(displayPointWidth * (ReferenceTargetWidth / ReferencePointWidth), MaxTargetWidth);
        // Min(1, …) forbids upscaling: a capture 1000 pixels wide with target 1500 keeps scale 1
        // and its own size.
        var scale = Math.Min(1, target / image.Width);
        // Max(1, …) keeps each side at least one pixel when a very tall or very wide image scales
        // to nearly zero.
        var outputWidth = Math.Max(1, (int)Math.Round(image.Width * scale, MidpointRounding.AwayFromZero));
        var outputHeight = Math.Max(1, (int)Math.Round(image.Height * scale, MidpointRounding.AwayFromZero));
        var scaled = Scale(image, outputWidth, outputHeight);
        // Each rented buffer has its own finally, so it goes back to the pool even when a later
        // stage throws; the WebP bytes are a plain array and need no return.
        try
        {
            var sharpened = UnsharpMask(scaled, outputWidth, outputHeight);
            try
            {
                var webp = EncodeWebP(sharpened, outputWidth, outputHeight);
                return (webp, outputWidth, outputHeight);
            }
            finally
            {
                ArrayPool<float>.Shared.Return(sharpened);
            }
        }
        finally
        {
            ArrayPool<float>.Shared.Return(scaled);
        }
    }

    /// <summary>
    /// Resamples in two passes: each source row is filtered horizontally into middle (outputWidth
    /// by sourceHeight), then each output row is filtered vertically from middle, so taps are paid
    /// per axis rather than as their product. Each parallel iteration writes only its own row, so
    /// no locking is needed. middle is returned here, while output passes to the caller.
    /// </summary>
    private static float[] Scale(Solnonex.Core.Platform.RawScreenImage image, int outputWidth, int outputHeight)
    {
        var sourceWidth = image.Width;
        var sourceHeight = image.Height;
        var source = image.Bgra;
        var horizontal = BuildWeights(sourceWidth, outputWidth);
        var vertical = BuildWeights(sourceHeight, outputHeight);
        var middle = ArrayPool<float>.Shared.Rent(outputWidth * sourceHeight * Channels);
        try
        {
            Parallel.For(0, sourceHeight, y =>
            {
                var sourceRow = y * sourceWidth * 4;
                var middleRow = y * outputWidth * Channels;
                for (var x = 0; x < outputWidth; x++)
                {
                    var (start, weights) = horizontal[x];
                    float blue = 0, green = 0, red = 0;
                    for (var i = 0; i < weights.Length; i++)
                    {
                        // Taps can fall outside the image because BuildWeights may start below
                        // zero, so indexes are clamped and the edge pixel is repeated.
                        var sourceX = Math.Clamp(start + i, 0, sourceWidth - 1);
                        var offset = sourceRow + sourceX * 4;
                        var weight = weights[i];
                        // Source bytes are in B, G, R, A order, and the alpha byte at offset + 3
                        // is never read.
                        blue += source[offset] * weight;
                        green += source[offset + 1] * weight;
                        red += source[offset + 2] * weight;
                    }
                    var destination = middleRow + x * Channels;
                    middle[destination] = blue;
                    middle[destination + 1] = green;
                    middle[destination + 2] = red;
                }
            });

            var output = ArrayPool<float>.Shared.Rent(outputWidth * outputHeight * Channels);
            Parallel.For(0, outputHeight, y =>
            {
                var (start, weights) = vertical[y];
                var outputRow = y * outputWidth * Channels;
                var count = outputWidth * Channels;
                // Each of the outputWidth × 3 floats in a row is filtered as its own column, so
                // the vertical pass treats x and channel alike.
                for (var channel = 0; channel < count; channel++)
                {
                    float value = 0;
                    for (var i = 0; i < weights.Length; i++)
                    {
                        var sourceY = Math.Clamp(start + i, 0, sourceHeight - 1);
                        value += middle[sourceY * outputWidth * Channels + channel] * weights[i];
                    }
                    output[outputRow + channel] = value;
                }
            });
            return output;
        }
        finally
        {
            ArrayPool<float>.Shared.Return(middle);
        }
    }

    /// <summary>
    /// Precomputes, for each output index, the first source index and its normalized Lanczos
    /// weights. When downscaling, the kernel is stretched by the ratio so it low-pass filters
    /// before sampling; otherwise filterScale stays 1. Example: 3420 to 1500 gives ratio 2.28 and
    /// support 6.84, and output 0 has center 0.64, start −6 and end 7, which is 14 taps. At ratio 1
    /// the centers land on integers and every tap except the center weighs about zero, so pixels
    /// pass through unchanged.
    /// </summary>
    private static (int Start, float[] Weights)[] BuildWeights(int sourceSize, int outputSize)
    {
        var ratio = (double)sourceSize / outputSize;
        var filterScale = Math.Max(ratio, 1);
        var support = LanczosLobes * filterScale;
        var results = new (int, float[])[outputSize];
        for (var output = 0; output < outputSize; output++)
        {
            // Maps output pixel centers onto source coordinates; the half-pixel offsets align
            // pixel centers rather than pixel corners.
            var center = (output + 0.5) * ratio - 0.5;
            var start = (int)Math.Ceiling(center - support);
            var end = (int)Math.Floor(center + support);
            var values = new float[end - start + 1];
            double sum = 0;
            for (var source = start; source <= end; source++)
            {
                var value = Lanczos((source - center) / filterScale);
                values[source - start] = (float)value;
                sum += value;
            }
            // Dividing by the sum makes the weights add up to one, so a flat colour keeps its
            // value after filtering.
            for (var index = 0; index < values.Length; index++)
                values[index] = (float)(values[index] / sum);
            results[output] = (start, values);
        }
        return results;
    }

    /// <summary>
    /// Windowed sinc with LanczosLobes lobes. x == 0 is handled on its own because the formula
    /// would be 0/0 there, and the result is zero from ±3 outward.
    /// </summary>
    private static double Lanczos(double x)
    {
        if (x == 0) return 1;
        if (Math.Abs(x) >= LanczosLobes) return 0;
        var pix = Math.PI * x;
        return LanczosLobes * Math.Sin(pix) * Math.Sin(pix / LanczosLobes) / (pix * pix);
    }

    /// <summary>
    /// Sharpens by adding back 0.8 times the difference between each value and a Gaussian blur of
    /// it. The blur is separable: a horizontal pass into blurredRows, then a vertical pass mixed
    /// straight into output. kernelRadius = ceil(0.6 × 3) = 2 gives a five-tap kernel normalized to
    /// sum one. Results can fall outside 0–255 near edges, and ToByte clamps them later; output
    /// goes to the caller, while blurredRows is returned here.
    /// </summary>
    private static float[] UnsharpMask(float[] pixels, int width, int height)
    {
        var kernelRadius = (int)Math.Ceiling(UnsharpRadius * 3);
        var kernel = new float[kernelRadius * 2 + 1];
        double sum = 0;
        for (var x = -kernelRadius; x <= kernelRadius; x++)
        {
            var value = Math.Exp(-((x * x) / (2 * UnsharpRadius * UnsharpRadius)));
            kernel[x + kernelRadius] = (float)value;
            sum += value;
        }
        for (var index = 0; index < kernel.Length; index++)
            kernel[index] = (float)(kernel[index] / sum);

        var count = width * height * Channels;
        var blurredRows = ArrayPool<float>.Shared.Rent(count);
        var output = ArrayPool<float>.Shared.Rent(count);
        try
        {
            Parallel.For(0, height, y =>
            {
                var row = y * width * Channels;
                for (var x = 0; x < width; x++)
                for (var channel = 0; channel < Channels; channel++)
                {
                    float value = 0;
                    for (var offset = -kernelRadius; offset <= kernelRadius; offset++)
                    {
                        var sampleX = Math.Clamp(x + offset, 0, width - 1);
                        value += pixels[row + sampleX * Channels + channel] * kernel[offset + kernelRadius];
                    }
                    blurredRows[row + x * Channels + channel] = value;
                }
            });
            var intensity = (float)UnsharpIntensity;
            Parallel.For(0, height, y =>
            {
                var row = y * width * Channels;
                var channels = width * Channels;
                for (var channel = 0; channel < channels; channel++)
                {
                    float value = 0;
                    for (var offset = -kernelRadius; offset <= kernelRadius; offset++)
                    {
                        var sampleY = Math.Clamp(y + offset, 0, height - 1);
                        value += blurredRows[sampleY * width * Channels + channel] * kernel[offset + kernelRadius];
                    }
                    // Example: a value of 200 whose blur is 180 becomes 200 + 0.8 × 20 = 216.
                    output[row + channel] = pixels[row + channel] + intensity * (pixels[row + channel] - value);
                }
            });
            return output;
        }
        finally
        {
            ArrayPool<float>.Shared.Return(blurredRows);
        }
    }

    /// <summary>
    /// Rounds the floats to bytes in a BGRA array with opaque alpha, then encodes it with SkiaSharp
    /// as lossy WebP at quality 80.
    /// </summary>
    private static byte[] EncodeWebP(float[] pixels, int width, int height)
    {
        var bgra = new byte[width * height * 4];
        Parallel.For(0, height, y =>
        {
            var source = y * width * Channels;
            var destination = y * width * 4;
            for (var x = 0; x < width; x++)
            {
                bgra[destination] = ToByte(pixels[source]);
                bgra[destination + 1] = ToByte(pixels[source + 1]);
                bgra[destination + 2] = ToByte(pixels[source + 2]);
                bgra[destination + 3] = 255;
                source += Channels;
                destination += 4;
            }
        });
        // SKPixmap takes a raw address, so the array is pinned to keep the garbage collector from
        // moving it during encoding; the handle is freed in finally, after the pixmap and data
        // have been disposed.
        var pinned = GCHandle.Alloc(bgra, GCHandleType.Pinned);
        try
        {
            var info = new SKImageInfo(width, height, SKColorType.Bgra8888, SKAlphaType.Opaque);
            using var pixmap = new SKPixmap(info, pinned.AddrOfPinnedObject(), width * 4);
            // A null result from Encode raises the same exception as bad input does.
            using var data = pixmap.Encode(new SKWebpEncoderOptions(SKWebpEncoderCompression.Lossy, WebPQuality))
                ?? throw new InvalidOperationException("Screenshot image conversion failed.");
            return data.ToArray();
        }
        finally
        {
            pinned.Free();
        }
    }

    /// <summary>
    /// Adds 0.5 and truncates, which rounds positive values to nearest, then clamps: 254.6 gives
    /// 255, −0.7 gives 0 and 300 gives 255.
    /// </summary>
    private static byte ToByte(float value) =>
        (byte)Math.Clamp((int)(value + 0.5f), 0, 255);
}
