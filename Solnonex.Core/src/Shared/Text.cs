using System.Globalization;

namespace Solnonex.Core.Shared;

/// <summary>
/// Culture-free text helpers shared by the parsers, resolvers and services.
/// </summary>
public static class Text
{
    /// <summary>The text without surrounding whitespace; null becomes "".</summary>
    public static string Trimmed(string? text) => text?.Trim() ?? "";

    /// <summary>True for null, empty and whitespace-only text.</summary>
    public static bool IsBlank(string? text) => string.IsNullOrWhiteSpace(text);

    /// <summary>The decimal form of a number, never with culture-specific digits or signs.</summary>
    public static string Invariant(int value) => value.ToString(CultureInfo.InvariantCulture);

    /// <summary>
    /// A number written with invariant culture (surrounding whitespace allowed), or null. "NaN" and
    /// "Infinity" parse; callers range-check the value.
    /// </summary>
    public static double? ParseDouble(string? text)
        => double.TryParse(Trimmed(text), NumberStyles.Float, CultureInfo.InvariantCulture, out var value)
            ? value
            : null;

    /// <summary>The number with exactly the given count of decimals, invariant culture.</summary>
    public static string Fixed(double value, int decimals)
        => value.ToString("F" + Invariant(decimals), CultureInfo.InvariantCulture);
}

/// <summary>Extension forms of <see cref="Text"/>.</summary>
public static class TextExtensions
{
    public static string Trimmed(this string? text) => Text.Trimmed(text);

    public static bool IsBlank(this string? text) => Text.IsBlank(text);

    public static string Invariant(this int value) => Text.Invariant(value);
}
