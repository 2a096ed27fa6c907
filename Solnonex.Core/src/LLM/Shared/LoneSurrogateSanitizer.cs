using System.Globalization;
using System.Text;

namespace Solnonex.Core.LLM.Shared;

/// <summary>
/// Removes UTF-16 surrogates that are not part of a pair, both as raw chars and as JSON
/// <c>\uXXXX</c> escapes, so encoding and JSON parsing never fail on them.
/// </summary>
public static class LoneSurrogateSanitizer
{
    /// <summary>The text without unpaired surrogate chars; well-formed text is returned as is.</summary>
    public static string Strip(string text)
    {
        if (string.IsNullOrEmpty(text)) return text ?? "";
        StringBuilder? builder = null;
        for (var i = 0; i < text.Length; i++)
        {
            var c = text[i];
            if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
            {
                builder?.Append(c).Append(text[i + 1]);
                i++;
                continue;
            }
            if (char.IsSurrogate(c))
            {
                builder ??= new StringBuilder(text.Length).Append(text, 0, i);
                continue;
            }
            builder?.Append(c);
        }
        return builder?.ToString() ?? text;
    }

    /// <summary>
    /// Drops <c>\uD800</c>–<c>\uDFFF</c> escapes that are not a high escape directly followed by a
    /// low one. An escaped backslash (<c>\\</c>) is copied whole, so <c>\\uD800</c> stays text.
    /// </summary>
    public static string StripEscapes(string text)
    {
        if (string.IsNullOrEmpty(text) || !text.Contains("\\u", StringComparison.OrdinalIgnoreCase)) return text ?? "";
        var builder = new StringBuilder(text.Length);
        for (var i = 0; i < text.Length; i++)
        {
            if (text[i] != '\\' || i + 1 >= text.Length)
            {
                builder.Append(text[i]);
                continue;
            }
            if (EscapedUnit(text, i) is not { } unit || !char.IsSurrogate(unit))
            {
                // Any other escape (including \\) is copied with its next char.
                builder.Append(text[i]).Append(text[i + 1]);
                i++;
                continue;
            }
            if (char.IsHighSurrogate(unit) && EscapedUnit(text, i + 6) is { } low && char.IsLowSurrogate(low))
            {
                builder.Append(text, i, 12);
                i += 11;
                continue;
            }
            i += 5;
        }
        return builder.ToString();
    }

    private static char? EscapedUnit(string text, int index)
    {
        if (index + 6 > text.Length || text[index] != '\\' || text[index + 1] != 'u') return null;
        return ushort.TryParse(text.AsSpan(index + 2, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var value)
            ? (char)value
            : null;
    }
}
