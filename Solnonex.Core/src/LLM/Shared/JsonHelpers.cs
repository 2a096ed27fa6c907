using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Solnonex.Core.LLM.Shared;

/// <summary>
/// Small helpers over System.Text.Json's JsonNode model.
/// </summary>
public static class JsonHelpers
{
    /// <summary>Parses text into a JSON object, or null if it isn't one.</summary>
    public static JsonObject? ParseObject(string text) => Parse(text) as JsonObject;

    /// <summary>
    /// Returns null for empty input, unparseable text and a literal JSON null alike, so null alone
    /// cannot tell these apart.
    /// </summary>
    public static JsonNode? Parse(string text)
    {
        if (string.IsNullOrEmpty(text)) return null;
        try
        {
            using var document = JsonDocument.Parse(LoneSurrogateSanitizer.StripEscapes(
                LoneSurrogateSanitizer.Strip(text)));
            // Nodes are built from the element tree while the document is still open; the using
            // disposes the document once conversion is done.
            return ToNode(document.RootElement);
        }
        catch (Exception ex) when (ex is JsonException or InvalidOperationException or ArgumentException)
        {
            return null;
        }
    }

    /// <summary>
    /// A text that is exactly "null" counts as invalid, since Parse maps it to null.
    /// </summary>
    public static bool IsValidJson(string text) => Parse(text) is not null;

    private static JsonNode? ToNode(JsonElement element) => element.ValueKind switch
    {
        JsonValueKind.Object => NodeObject(element),
        JsonValueKind.Array => NodeArray(element),
        JsonValueKind.String => JsonValue.Create(element.GetString()),
        JsonValueKind.Undefined or JsonValueKind.Null => null,

        // Numbers and booleans stay as a copy of the parsed element.
        _ => JsonValue.Create(element.Clone())
    };

    private static JsonObject NodeObject(JsonElement element)
    {
        JsonObject obj = new();
        // A duplicate key in the source overwrites the earlier one, so the last occurrence wins.
        foreach (JsonProperty property in element.EnumerateObject())
            obj[property.Name] = ToNode(property.Value);
        return obj;
    }

    private static JsonArray NodeArray(JsonElement element)
    {
        JsonArray array = new();
        foreach (JsonElement item in element.EnumerateArray())
            array.Add(ToNode(item));
        return array;
    }

    // ---- typed extraction; null and unconvertible both come back as false/null, never an exception

    public static string? GetString(this JsonObject obj, string key) =>
        obj[key] is JsonValue value && value.TryGetValue(out string? text) ? text : null;

    public static bool? GetBool(this JsonObject obj, string key) =>
        obj[key] is JsonValue value && value.TryGetValue(out bool flag) ? flag : null;

    public static int? GetInt(this JsonObject obj, string key) =>
        obj[key] is JsonValue value && value.TryGetValue(out int number) ? number : null;

    public static double? GetDouble(this JsonObject obj, string key) =>
        obj[key] is JsonValue value && value.TryGetValue(out double number) ? number : null;

    /// <summary>The string form of a scalar node: the stored text for strings,
    /// "true"/"false" for booleans, the JSON text for numbers, null for anything else.</summary>
    public static string? ScalarString(JsonNode? node) => node switch
    {
        null => null,
        JsonValue value when value.TryGetValue(out string? text) => text,
        JsonValue value when value.TryGetValue(out bool flag) => flag ? "true" : "false",
        JsonValue value when value.GetValueKind() == JsonValueKind.Number =>
            value.ToJsonString(),
        _ => null
    };

    // ---- canonical serialization (for dedupe)

    /// <summary>Serializes with object keys sorted ordinally, for cache and
    /// de-duplication keys.</summary>
    public static string SortedJson(JsonNode node) =>
        Encoding.UTF8.GetString(SortedJsonBytes(node));

    public static byte[] SortedJsonBytes(JsonNode node)
    {
        using MemoryStream stream = new();
        using (Utf8JsonWriter writer = new(stream, new JsonWriterOptions
        {
            // Non-ASCII text is written as raw UTF-8, not as \uXXXX escapes.
            Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping
        }))
            WriteSorted(node, writer);
        return stream.ToArray();
    }

    private static void WriteSorted(JsonNode? node, Utf8JsonWriter writer)
    {
        switch (node)
        {
            case null:
                writer.WriteNullValue();
                break;
            case JsonObject obj:
                writer.WriteStartObject();
                // Ordinal ordering keeps the output independent of culture and of insertion order,
                // so equal objects give equal bytes.
                foreach (var entry in obj.OrderBy(p => p.Key, StringComparer.Ordinal))
                {
                    writer.WritePropertyName(entry.Key);
                    WriteSorted(entry.Value, writer);
                }
                writer.WriteEndObject();
                break;
            case JsonArray array:
                writer.WriteStartArray();
                foreach (JsonNode? item in array)
                    WriteSorted(item, writer);
                writer.WriteEndArray();
                break;
            // Strings are re-sanitized here because a node built in code never passed through
            // Parse.
            case JsonValue value when value.TryGetValue(out string? text):
                writer.WriteStringValue(LoneSurrogateSanitizer.Strip(text));
                break;
            default:
                // Numbers and booleans keep their own JSON text, so 1 and 1.0 give different keys.
                node.WriteTo(writer);
                break;
        }
    }
}
