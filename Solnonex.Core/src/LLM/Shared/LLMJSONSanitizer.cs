namespace Solnonex.Core.LLM.Shared;

/// <summary>
/// Isolates the JSON object in a model answer that may wrap it in prose or code fences.
/// </summary>
public static class LLMJSONSanitizer
{
    /// <summary>
    /// The first top-level balanced <c>{...}</c> (braces inside strings do not count) that parses
    /// as JSON, else the first balanced one, else everything from an unclosed <c>{</c> on so a repair can
    /// close it; the text unchanged when it holds no <c>{</c>.
    /// </summary>
    public static string ExtractFirstJSONObject(string? text)
    {
        if (string.IsNullOrEmpty(text)) return text ?? "";
        string? firstBalanced = null;
        // Candidates are searched after the end of the previous one, never inside it, so an
        // inner object is not taken for the answer when the outer one needs a repair.
        for (var start = text.IndexOf('{'); start >= 0;)
        {
            if (BalancedEnd(text, start) is not { } end)
            {
                return firstBalanced ?? text[start..].Trim();
            }
            var candidate = text[start..(end + 1)];
            if (JsonHelpers.IsValidJson(candidate)) return candidate;
            firstBalanced ??= candidate;
            start = text.IndexOf('{', end + 1);
        }
        return firstBalanced ?? text;
    }

    private static int? BalancedEnd(string text, int start)
    {
        var depth = 0;
        var inString = false;
        for (var i = start; i < text.Length; i++)
        {
            var c = text[i];
            if (inString)
            {
                if (c == '\\') i++;
                else if (c == '"') inString = false;
                continue;
            }
            switch (c)
            {
                case '"': inString = true; break;
                case '{': depth++; break;
                case '}':
                    if (--depth == 0) return i;
                    break;
            }
        }
        return null;
    }
}
