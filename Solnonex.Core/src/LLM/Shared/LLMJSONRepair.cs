using System.Text;

namespace Solnonex.Core.LLM.Shared;

/// <summary>
/// Small repairs of model-written JSON: trailing commas, an unterminated string, a dangling key and
/// unclosed braces or brackets. Valid JSON is returned unchanged.
/// </summary>
public static class LLMJSONRepair
{
    public static string Repair(string text)
    {
        // Valid or blank text is returned as is; anything else is rebuilt in one pass that tracks
        // strings and open brackets, then the end is closed.
        if (string.IsNullOrWhiteSpace(text) || JsonHelpers.IsValidJson(text)) return text;

        var builder = new StringBuilder(text.Length + 8);
        var closers = new Stack<char>();
        var inString = false;
        for (var i = 0; i < text.Length; i++)
        {
            var c = text[i];
            if (inString)
            {
                builder.Append(c);
                // Inside a string an escape is copied with its next char, so \" does not end the
                // string; a backslash that is the last char is appended alone.
                if (c == '\\' && i + 1 < text.Length) builder.Append(text[++i]);
                else if (c == '"') inString = false;
                continue;
            }
            switch (c)
            {
                case '"':
                    inString = true;
                    break;
                case '{':
                    closers.Push('}');
                    break;
                case '[':
                    closers.Push(']');
                    break;
                case '}' or ']':
                    // A closer that does not match the innermost open bracket is dropped too, e.g.
                    // {"a":[1} becomes {"a":[1]} after the final closing.
                    if (closers.Count == 0 || closers.Peek() != c) continue; // a stray closer is dropped
                    closers.Pop();
                    // Whitespace and one comma before a matched closer go, e.g. [1, ] becomes [1].
                    TrimTrailingComma(builder);
                    break;
            }
            builder.Append(c);
        }

        // A string cut off by the end of the text is closed, e.g. {"a":"b becomes {"a":"b"}.
        if (inString)
        {
            // A trailing lone backslash would escape the added quote.
            if (builder.Length > 0 && builder[^1] == '\\' && !EndsWithEscapedBackslash(builder)) builder.Length--;
            builder.Append('"');
        }
        TrimTrailingComma(builder);
        // A key left without a value gets null, e.g. {"a": becomes {"a":null}.
        if (builder.Length > 0 && builder[^1] == ':') builder.Append("null");
        // The stack closes the innermost bracket first, e.g. {"a":[1, becomes {"a":[1]}.
        while (closers.Count > 0)
        {
            TrimTrailingComma(builder);
            builder.Append(closers.Pop());
        }
        return builder.ToString();
    }

    /// <summary>
    /// Always drops trailing whitespace, and at most one comma before it.
    /// </summary>
    private static void TrimTrailingComma(StringBuilder builder)
    {
        var end = builder.Length;
        while (end > 0 && char.IsWhiteSpace(builder[end - 1])) end--;
        if (end > 0 && builder[end - 1] == ',') builder.Length = end - 1;
        else builder.Length = end;
    }

    /// <summary>
    /// An even run of trailing backslashes is complete escape pairs, so the last one must stay.
    /// </summary>
    private static bool EndsWithEscapedBackslash(StringBuilder builder)
    {
        var count = 0;
        for (var i = builder.Length - 1; i >= 0 && builder[i] == '\\'; i--) count++;
        return count % 2 == 0;
    }
}
