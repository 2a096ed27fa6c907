/*
 * Holds an encoded screenshot with its pixel size, a new id and its UTC capture time, and renders
 * the bytes as a base64 data URL.
 */
namespace Solnonex.Core.Screenshots;

public sealed record Module01ScreenshotFrame(
    byte[] ImageData,
    int PixelWidth,
    int PixelHeight,
    string MimeType = "image/webp")
{
    public Guid Id { get; } = Guid.NewGuid();

    public DateTimeOffset CapturedAt { get; init; } = DateTimeOffset.UtcNow;

    public string DataUrl =>
        "data:" + MimeType + ";base64," + Convert.ToBase64String(ImageData);
}
