namespace Solnonex.Core.LLM.Router;

using System.Text;
using System.Text.Json.Nodes;
using Solnonex.Core.LLM.Shared;

/// <summary>
/// Accumulator for Module 01's action-first streaming contract: content streams in serialized
/// order, <c>actionType</c> before <c>parameters</c>. Tracks brace depth of the
/// <c>parameters</c> object so <see cref="ExtractActionIfReady"/> can report the action
/// the instant <c>parameters</c> closes — before <c>note</c> has finished streaming.
/// </summary>
public sealed class QwenModule01ActionFirstStreamAccumulator
{
    private readonly StringBuilder buffer = new StringBuilder();
    private bool actionAlreadyExtracted;

    public string Buffer => buffer.ToString();

    public void Append(string fragment)
    {
        buffer.Append(fragment);
    }

    /// <summary>
    /// Returns <c>(actionType, parameters)</c> once the <c>parameters</c> object is fully
    /// open-to-close (brace depth back to zero after having opened); later calls return
    /// <c>null</c> once extracted.
    /// </summary>
    public (string ActionType, JsonObject Parameters)? ExtractActionIfReady()
    {
        if (actionAlreadyExtracted)
        {
            return null;
        }

        var current = buffer.ToString();
        // The returned index is one past the closing brace of parameters, so the slice ends with
        // that object closed.
        var closeIndex = ClosingBraceIndexOfParametersValue(current);
        if (closeIndex == null)
        {
            return null;
        }

        // The appended brace closes the outer reply object early, so the slice parses before note
        // or later fields have arrived.
        var objectText = current[..closeIndex.Value] + "}";
        var decoded = JsonHelpers.ParseObject(objectText);
        // A partial or malformed prefix leaves the flag unset, so a later call retries on the
        // longer buffer.
        if (decoded == null)
        {
            return null;
        }

        var actionType = JsonHelpers.GetString(decoded, "actionType");
        if (actionType == null || actionType.Length == 0)
        {
            return null;
        }

        if (decoded["parameters"] is not JsonObject parameters)
        {
            return null;
        }

        // Set only after a full successful parse, so the action is reported at most once per
        // accumulator.
        actionAlreadyExtracted = true;
        return (actionType, parameters);
    }

    private static int? ClosingBraceIndexOfParametersValue(string text)
    {
        var keyToken = "\"parameters\"";
        // The first occurrence wins; a "parameters" token appearing inside an earlier string value
        // would be taken as the key.
        var keyStart = text.IndexOf(keyToken, StringComparison.Ordinal);
        if (keyStart < 0)
        {
            return null;
        }

        // Scanning starts at the first brace after the key, so braces in the key text itself are
        // never counted.
        var parametersOpen = text.IndexOf('{', keyStart + keyToken.Length);
        if (parametersOpen < 0)
        {
            return null;
        }

        var braceDepth = 0;
        var inString = false;
        var escaped = false;
        var index = parametersOpen;
        while (index < text.Length)
        {
            var character = text[index];
            // Braces inside string values are ignored, and an escaped quote does not end the
            // string, so "{" in a text argument leaves the depth unchanged.
            if (inString)
            {
                if (escaped)
                {
                    escaped = false;
                }
                else if (character == '\\')
                {
                    escaped = true;
                }
                else if (character == '"')
                {
                    inString = false;
                }

                index++;
                continue;
            }

            if (character == '"')
            {
                inString = true;
            }
            else if (character == '{')
            {
                braceDepth += 1;
            }
            else if (character == '}')
            {
                braceDepth -= 1;
                // Depth returns to zero only at the brace matching the opening one, since scanning
                // began on it and raised depth to one.
                if (braceDepth == 0)
                {
                    return index + 1;
                }
            }

            index++;
        }

        // The parameters object is still streaming; the caller waits for more fragments.
        return null;
    }
}
